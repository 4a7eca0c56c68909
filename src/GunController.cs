using UnityEngine;

public class GunController : MonoBehaviour {

	public GameObject _currentGun;
	private Animator _gunAnimator;
	
	// Use this for initialization
	void Start () 
	{
		_gunAnimator = _currentGun.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
