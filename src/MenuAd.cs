/*
 * On start, prints a notice on any platform other than Android; on Android it does nothing.
 */
using UnityEngine;

public class MenuAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		if(Application.platform == RuntimePlatform.Android)
		{
			
		}
		else
		{
			print("Menu Ad is Calling In PC");
		
		}
		
	}
}
