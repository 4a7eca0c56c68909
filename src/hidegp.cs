using UnityEngine;

public class hidegp : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DaldaLorAdsManager.Instance.HideGplus();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
