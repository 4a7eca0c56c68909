/*
 * Shows animated dots, then after three seconds loads the scene named in levelname once it is
 * fully streamed, falling back to Menu when no name was set.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour {

	public static string levelname;
	public GUIText	_loadingText;
	
	private bool loadGame;
	
	// Use this for initialization
	void Start () {
		
		// Time scale is reset because the game scene can leave it at 0, which would stall the
		// Invoke.
		Time.timeScale = 1;
		
			Invoke("After", 3);

		StartCoroutine("SetText", "...");
	}
	
	void After()
	{
		loadGame = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(levelname == null)
		{
			levelname = "Menu";
		}
		
		if(loadGame)
		{
		 	if(Application.GetStreamProgressForLevel(levelname) == 1)
			{
				Application.LoadLevel(levelname);
			}
		}
		
	}
	
	private IEnumerator SetText(string _text)
	{
			string temp = string.Empty;

			for(int i = 0; i < _text.Length; i++)
			{
				temp = temp.Insert(i, _text[i].ToString());
				_loadingText.text = temp;
				yield return new WaitForSeconds(0.2f);
			}
		
		// Restarts itself so the dots keep repeating until the scene changes.
		StartCoroutine("SetText", "...");
	}
}
