/*
 * When enabled, pushes this level's target count and description into the manager, turning each
 * '-' in the description into a line break.
 */
using UnityEngine;

public class LevelTextandtarget : MonoBehaviour {
	
	public string _levelDescriptionText;
	public int _levelTargetCount;
	
	public int _fontSize;
	
	void OnEnable()
	{
		After();
	}

	private void After()
	{
		if(_fontSize != 0)
		{
			GameManager._manager._description.fontSize = _fontSize;
		}
		
		//Spliting Text
		string[] _splitText = new string[]{_levelDescriptionText};
		
		// Example: "Kill-the boss" becomes "Kill\nthe boss\n"; text without a dash still gets one
		// trailing newline.
		if(_levelDescriptionText.Contains("-"))
		{
			 _splitText = _levelDescriptionText.Split('-');
		}
		
		GameManager._manager._levelManager.targetedCount = _levelTargetCount;
		GameManager._manager._targetVal.text = _levelTargetCount.ToString();
		
		string _text = string.Empty;
		
			for(int i = 0; i < _splitText.Length; i++)
			{
				_text += _splitText[i] + "\n";
			}
	
			GameManager._manager._levelManager._text = _text;
	}
	
}
