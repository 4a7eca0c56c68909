/*
 * Plays the level-complete and level-fail clips at the origin, reached through a static instance
 * that holds the first SoundManager enabled.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager _soundManager;

	public AudioClip _characterFall;
	public AudioClip _reload;
	public AudioClip _levelComplete;
	public AudioClip _levelFail;

	private void OnEnable()
	{
		if(_soundManager == null)
		{
			_soundManager = this;
		}
	}

	public void OnLevelComplete()
	{
		AudioSource.PlayClipAtPoint(_levelComplete, Vector3.zero);
	}

	public void OnLevelFail()
	{
		AudioSource.PlayClipAtPoint(_levelFail, Vector3.zero);
	}
}
