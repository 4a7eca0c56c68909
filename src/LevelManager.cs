/*
 * Turns on the chosen level object and tracks the targets left, calling GameManager.LevelWin three
 * seconds after the count reaches zero.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] _levels;
	public GameObject[] _playerPos;
	public GameObject	_spotLights;
	public GameObject	_LightsParent;
	
	public int			targetedCount;
	
	
	public string _text;
	
	void Awake() 
	{		
	
	}
	
	void Start()
	{
		
	}
	
	public void SetLevel(int levelNumber)
	{
			if(levelNumber == -1)
			{
				levelNumber = 0;
			}
			
			_levels[levelNumber].SetActive(true);
			GameManager._manager._description.text = _text;
			
			GameManager._manager._description1.text = string.Empty;
	}
		
	/// <summary>
	/// Only hits named Target lower the count, and every call made while the count is at or below
	/// zero schedules another LevelWinCall.
	/// </summary>
	public void CheckWin(string name)
	{
		if(name == "Target")
		{
			targetedCount--;
		}
		
		if(targetedCount <= 0)
		{
			Invoke("LevelWinCall", 3f);
		}
		GameManager._manager._targetVal.text = targetedCount.ToString();
	}
	
	public void LevelWinCall()
	{
		GameManager._manager.LevelWin();
	}
}
