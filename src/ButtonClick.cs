/*
 * On each GUITexture button: a press inside its enabled texture passes the button's name, its
 * label, to ClickEventManager.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour {

	void Update () {
		if(Input.GetMouseButtonDown(0) && guiTexture.enabled && guiTexture.GetScreenRect().Contains(Input.mousePosition))
		{
			ClickEventManager.CheckGUIClick(gameObject.name, gameObject);
		}
	}
}
