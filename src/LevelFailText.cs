using UnityEngine;

public class LevelFailText : MonoBehaviour {

	// The fail screen is shown by GameManager.LevelFail once the reason is set.
	void OnEnable()
	{
		GetComponent<GUIText>().text = StaticVariables.levelFailDetails;
	}
}
