/*
 * On the level-complete panel, which starts inactive: CallAllAnims shows the panel and slides
 * each of its buttons in from the left, one after another.
 */
using UnityEngine;

public class ButtonAnims : MonoBehaviour {

	public GameObject[] _buttons;

	public void CallAllAnims()
	{
		gameObject.SetActive(true);

		for(int i = 0; i < _buttons.Length; i++)
		{
			iTween.MoveFrom(_buttons[i], iTween.Hash("x", -1, "time", 0.5f, "delay", i * 0.2f));
		}
	}
}
