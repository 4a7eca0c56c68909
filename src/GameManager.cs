/*
 * Runs a sniper level. Start picks the level and the player anchor from the current theme's level
 * number, then freezes time until OFFLevelDetails. Each frame, Update feeds mouse or touch drags
 * on the slider into StaticVariables._sliderValue, which drives camera zoom and the scope readout.
 * BulletShoot raycasts from the target camera, spawns a bullet, counts head shots and spends
 * rounds; an empty magazine schedules Reload, which blocks input through _state until AfterReload
 * refills it. LevelWin and LevelFail end the level, save progress with PlayerPrefs, and chain
 * score count-ups and ad calls.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Scene-wide instance used by other scripts; OnEnable sets it only when it is empty, and
	/// OnDisable clears it.
	/// </summary>
	public static GameManager _manager;
	
	/// <summary>
	/// Reloading blocks slider dragging and BulletShoot. The state starts as shooting and becomes
	/// idle in OFFLevelDetails, After and AfterReload.
	/// </summary>
	public GunStateProp _state;
	public GameObject _gun;
	public GameObject _gunEndPos;
	public GameObject _gunEndPos2;
	public GameObject _player;
	public GameObject _levelDetailsUI;
	public GameObject _levelFail;
	public GameObject _levelPause;
	public GameObject[] _bulletPrefabs;
	public Bullet _currentBullet;

	public CameraRotationController _cameraController;
	public BulletCamera[]	_camerasForBulltes;
	/// <summary>
	/// Index into _camerasForBulltes chosen by SetBulletCamera; BulletCameraOff and After reuse it
	/// to restore that same camera.
	/// </summary>
	public int				selectedCam;
	
	public bool forMobile;
	public bool acclometer;
	public bool zoomMode;
	private float _downTime;
	/// <summary>
	/// Counter shared by the three score coroutines; each resets it to 0 so the next count-up
	/// starts from zero.
	/// </summary>
	private float shownScore;
	
	public bool slideBarTouch;
	public bool levelWin;
	public bool levelFail;
	
	public GUITexture _zoomButton;
	public GUITexture _accelButton;
	public GUITexture _sliderBar;
	public GUITexture _slider;
	public GUITexture _shootButton;
	public GUITexture _pause;
	public GUITexture _nextMission;
	public GUITexture _targetBG;
	
	public List<EnemyScript> _enemys;
	
	//Level Management 
	public LevelManager _levelManager;
	
	
	//GUI Text
	public GUIText _details;
	public GUIText _description;
	public GUIText _description1;
	public GUIText _levelNumber;
	
	//Final Score
	public GUIText _totalScore;	
	public GUIText _headShots;
	public GUIText _missionReward;
	
	//Scope Value
	public GUIText _scopeValText;
	
	//Gun Property
	public Gunproperties[] _GunsPropertie;
	
	//AnimationManagerScript for level Complete
	public ButtonAnims _levelComplete;
	
	private string _scopeText;
	private bool levelPaused;
	private float prevTimeScale;
	
	private float headShotCount;
	/// <summary>
	/// Rounds left in the magazine, loaded from the selected gun's _bulletsCount; BulletShoot
	/// lowers it only when the ray hits something.
	/// </summary>
	private float bulletsCount;
	/// <summary>
	/// Slider position saved by Reload so AfterReload can restore the zoom level.
	/// </summary>
	private float tempSliderVal;
	
	/// <summary>
	/// Slider drag range in pixels, set in Start from screen height: at 1024 pixels it runs from
	/// 192 to 768.
	/// </summary>
	public float sliderMinHeight;
	public float sliderMaxHeight;
	
	/// <summary>
	/// Zoom shown at the top of the slider; the scope text scales linearly from 0 at
	/// sliderMinHeight up to this value.
	/// </summary>
	public float sliderMaxValue;

	public int tempLevelNumber;
	
	#region VARIABLES TO CHANGE
	
	
	public GameObject	_spotLights;
	public GameObject	_normalLights;
	public Texture		_scope1;
	public Texture		_scope2;
	
	public GUIText 		_targetVal;
	public GUIText 		_reload;
	
	public AudioSource 	_shellFall;
	public AudioSource	_shoot;
		
	#endregion
	
	private void OnEnable()
	{
		if(_manager == null)
		{
			_manager = this;
		}	
		
		// Overrides the inspector value, so Shoot always takes the touch path; GunRotate reads the
		// copy in StaticVariables.
		forMobile = true;
		StaticVariables.forMobile = forMobile;
	}

	private void OnDisable()
	{
		if(_manager != null)
		{
			_manager = null;
		}
	}
	
	// Use this for initialization
	void Start()
	{
		_reload.text = string.Empty;
		Screen.lockCursor = true;

		// Level numbers are 1-based. Only Theme1 turns a stored 0 into 1; the other theme relies
		// on the -1 guards in SetLevel and SetPlayerCamera.
		if(StaticVariables._levelNumber == 0)
			StaticVariables._levelNumber = 1;
		
		_player = GameObject.FindGameObjectWithTag("Player");
		_levelManager = this.GetComponent<LevelManager>();
		
		if(StaticVariables.ThemeName == "Theme1")
		{
			_levelManager.SetLevel(StaticVariables._levelNumber - 1);				
			SetPlayerCamera(StaticVariables._levelNumber - 1);
			
			// The integer overload returns 0 to 9, so spotlights are chosen for 6 to 9, about four
			// times in ten.
			float randVal = UnityEngine.Random.Range(0, 10);
			
			if(randVal > 5)
			{
				_spotLights.SetActive(true);
				_normalLights.SetActive(false);
			}
			else
			{
				_spotLights.SetActive(false);
				_normalLights.SetActive(true);
			}
			
		}
		else
		{
			_levelManager.SetLevel(StaticVariables._levelNumber1 - 1);
			SetPlayerCamera(StaticVariables._levelNumber1 - 1);
		}
			
		// Bullet cameras stay off until a head shot turns one on in SetBulletCamera.
		for(int i = 0; i < _camerasForBulltes.Length; i++)
		{
			_camerasForBulltes[i].gameObject.SetActive(false);
		}
				
		zoomMode = false;
		
		if(StaticVariables.ThemeName == "Theme1")
			_levelNumber.text = StaticVariables._levelNumber+"/15";
		else
			_levelNumber.text = StaticVariables._levelNumber1+"/15";
		
		_details.text = "TARGET";
		SetPlayAreaUI(false);
		// Time stays frozen while the level details panel is shown; OFFLevelDetails sets it back
		// to 1.
		Time.timeScale = 0;
		
		_state = GunStateProp.shooting;
		
		_levelPause.SetActive(false);
		_levelFail.SetActive(false);
		
		sliderMinHeight = (Screen.height * (192f/1024f));
		sliderMaxHeight = (Screen.height * (768f/1024f));
		// The slider starts at the bottom, so Update does not ask for zoom at first.
		StaticVariables._sliderValue = sliderMinHeight;
		headShotCount = 0;
		
		levelWin = false;
		levelFail = false;
		bulletsCount = _GunsPropertie[StaticVariables._selectedGunNumber]._bulletsCount;
				
	}
	
	// Update is called once per frame
	void Update()
	{
		
				
		Shoot();
		
		// A slider above the bottom 5-pixel band means zoom should be on. ZoomClicked is called
		// every frame while the flags disagree, because this method never changes zoomMode itself.
		if(StaticVariables._sliderValue > (sliderMinHeight + 5) && zoomMode == false)
		{
			_cameraController.ZoomClicked();
		}
		else if((StaticVariables._sliderValue <= sliderMinHeight + 5) && zoomMode == true)
		{
			_cameraController.ZoomClicked();
		}
		
	    // Example with sliderMaxValue 8 on a 1024-pixel screen: a value of 480 gives
	    // (480-192)/576*8 = 4, shown as "4 X".
	    _scopeText = Math.Round((StaticVariables._sliderValue - sliderMinHeight) / (sliderMaxHeight - sliderMinHeight) * sliderMaxValue, 2) + " X";

		// Keyboard shortcuts: A locks the cursor again and F fires.
		if (Input.GetKeyDown (KeyCode.A)) {
			Screen.lockCursor = true;
		}

		if (Input.GetKeyDown (KeyCode.F)) {
			BulletShoot();
		}	
	}
	
	#region Sutff
	
	void Shoot()
	{
		// All slider input is ignored while reloading, since Reload parks the slider at its
		// minimum.
		if(_state != GunStateProp.reloading && _manager._state != GunStateProp.reloading)
		{
					
		if(!forMobile)
		{	

			if(Input.GetMouseButtonDown(0))
			{
				// A drag counts only if it starts on the slider bar; after that, movement anywhere
				// updates it until release.
				if(_sliderBar.HitTest(Input.mousePosition))
				{
					slideBarTouch = true;
				}
			}
			
			if(Input.GetMouseButton(0))
			{
				Debug.Log(_state);
				if(slideBarTouch && _state != GunStateProp.reloading)
				{
						_scopeValText.text = _scopeText;
						
						Rect _pixelRect = _sliderBar.pixelInset;
						
						StaticVariables._sliderValue = Mathf.Clamp(Input.mousePosition.y, sliderMinHeight, sliderMaxHeight);
						// Maps the slider value to the bar's pixel y, and Screen.height/10 is
						// integer division. At 1024 pixels, a value of 192 puts the bar at 192-90
						// = 102, and 768 puts it at 768-90*4 = 408.
						_pixelRect.y = StaticVariables._sliderValue - (sliderMinHeight - Screen.height/10 ) * (StaticVariables._sliderValue / sliderMinHeight);

						_sliderBar.pixelInset = _pixelRect;
				}
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				slideBarTouch = false;
			}
		}
		else
		{
			
			// Only a single touch drives the slider; any other touch count ends the drag.
			if((Input.touchCount == 1) && _state != GunStateProp.reloading)
			{
				Touch	_touch = Input.touches[0];
				
				
				if(_touch.phase == TouchPhase.Began)
				{
					_downTime = Time.time;
					
					if(_sliderBar.HitTest(_touch.position))
					{
						slideBarTouch = true;
					}
						
				}
				
				if((_touch.phase == TouchPhase.Moved) || (_touch.phase == TouchPhase.Stationary))
				{
										
					if(slideBarTouch)
					{
							_scopeValText.text = _scopeText;
						
							Rect _pixelRect = _sliderBar.pixelInset;
							StaticVariables._sliderValue = Mathf.Clamp(_touch.position.y, sliderMinHeight, sliderMaxHeight);
							_pixelRect.y = StaticVariables._sliderValue - (sliderMinHeight - Screen.height/10 ) * (StaticVariables._sliderValue / sliderMinHeight);

							_sliderBar.pixelInset = _pixelRect;
					}
				}
								
				if(_touch.phase == TouchPhase.Ended)
				{
						slideBarTouch = false;
						StaticVariables._sliderValue = Mathf.Clamp(StaticVariables._sliderValue, sliderMinHeight, sliderMaxHeight);
				}
				
			}
			else
			{
					slideBarTouch = false;
			}
			
			}
		}
			
	}
	
	public void BulletShoot()
	{
		// Firing needs zoom on and no reload in progress.
		if(_state == GunStateProp.reloading || zoomMode == false)
		{
			return;
		}
		
		RaycastHit hit;
		

			  		  
			  // The ray starts at the scope camera and reaches 10000 units; a miss spends no round
			  // and does nothing else.
			  if(Physics.Raycast(_cameraController._targetCamera.transform.position,_cameraController._targetCamera.transform.forward,out hit, 10000))
			  {
				  bool headHit = false;

				  bulletsCount--;

				  Vector3 _pos = Vector3.zero;
				  _state = GunStateProp.shooting;
				  
				  // Head shots spawn the bullet at _gunEndPos, all other hits at _gunEndPos2.
				  if(hit.transform.tag == "Enemy" && hit.transform.name == "head")
				  {
					  _pos = _gunEndPos.transform.position;
				  }
				  else
				  {
					  _pos = _gunEndPos2.transform.position;
				  }
				  
				  _gun.GetComponent<Animator>().SetTrigger("Shoot");
				  
				  
				  GameObject bullet = Instantiate(_bulletPrefabs[StaticVariables._selectedGunNumber], _pos, 
                        Quaternion.identity) as GameObject;
				  
				  _currentBullet = bullet.GetComponent<Bullet>();
				  _currentBullet.target = hit.point;
				  
				  if(hit.transform.tag == "Enemy")
				  {
					  // A head shot fires a slow bullet and starts the bullet camera. The
					  // empty-magazine check is left to BulletCameraOff once that camera sequence
					  // ends.
					  if(hit.transform.name == "head")
					  {
						  _shoot.pitch =  0.4f;
						  _shoot.Play();
						  
						  headHit = true;
						  headShotCount++;
						  
						  _currentBullet.Shoot(hit.point, 200,false);
						 
						  SetBulletCamera(); 
					  }
					  else
					  {
						  _shoot.pitch =  1;
						  _shoot.Play();
						  
						  _shellFall.pitch = 1;
						  _shellFall.Play();
						  
						  _currentBullet.Shoot(hit.point, 1000, true);
						  
						  
						  // Reload waits one second so the shot can play out, and the state check
						  // keeps a second Reload from being queued.
						  if(bulletsCount == 0 && _state != GunStateProp.reloading)
						  {
							  _state = GunStateProp.reloading;				  
							  Invoke("Reload", 1f);
						  }
					  }
					  // The hit collider's EnemyChild receives the head-shot flag.
					  hit.transform.GetComponent<EnemyChild>().BulletHit(headHit);
				  }
				  else
				  {
						  _shoot.pitch =  1;
						  _shoot.Play();
						  
						  _shellFall.pitch = 1;
						  _shellFall.Play();
						  
					      _currentBullet.Shoot(hit.point, 1200, true);
					      
					      // Non-enemy hits return the gun to idle after one second through After.
					      Invoke("After", 1.0f);
						  
						  if(bulletsCount == 0 && _state != GunStateProp.reloading)
						  {
							  _state = GunStateProp.reloading;				  
							  Invoke("Reload", 1f);
						  }
				  }			  
				  
				  float stayPoint = Camera.main.transform.position.y;
				  
				  // Moves the main camera from 4 units higher back down to its current height.
				  iTween.MoveFrom(Camera.main.gameObject, iTween.Hash("y", stayPoint + 4f, "easetype", iTween.EaseType.linear, "local", false));
			  }
	}
	
	/// <summary>
	/// Runs through Invoke once the magazine is empty; _state stays reloading until AfterReload,
	/// which is invoked after the gun's full reload time.
	/// </summary>
	private void Reload()
	{
		StartCoroutine("SetText", "Reloading...");
		_state = GunStateProp.reloading;
		tempSliderVal = StaticVariables._sliderValue;
		// Dropping the slider to its minimum makes Update turn zoom off during the reload.
		StaticVariables._sliderValue = sliderMinHeight;
		
		_cameraController._gunAnim.SetBool("ReloadGun", true);
		
		// Both delays scale with the gun's reload time: with 2 seconds, the sound plays at 1
		// second and the gun is ready at 2.
		Invoke("ReloadSound", _GunsPropertie[StaticVariables._selectedGunNumber]._reloadTIme/2);
		
		Invoke("AfterReload", _GunsPropertie[StaticVariables._selectedGunNumber]._reloadTIme);
	}
	
	private IEnumerator SetText(string _text)
	{
			string temp = string.Empty;
			for(int i = 0; i < _text.Length; i++)
			{
				// Inserting at index i appends, so "Reloading..." grows one character at a time
				// over 12 steps, about 2.4 seconds.
				temp = temp.Insert(i, _text[i].ToString());
				_reload.text = temp;
				yield return new WaitForSeconds(0.2f);
			}
	}
	
	private void ReloadSound()
	{
		AudioSource.PlayClipAtPoint(SoundManager._soundManager._reload, Vector3.zero);
	}
	
	/// <summary>
	/// Refills the magazine and restores the zoom the player had before the reload.
	/// </summary>
	void AfterReload()
	{
		_reload.text = string.Empty;
		_state = GunStateProp.idle;
		bulletsCount = _GunsPropertie[StaticVariables._selectedGunNumber]._bulletsCount;
		
		StaticVariables._sliderValue = tempSliderVal;
		
		_cameraController._gunAnim.SetBool("ReloadGun", false);
	}
	#endregion SETTING FOR EVERY GUN
	
	
	
	/// <summary>
	/// Each enemy closer than _dis to _pos starts shooting the player; destroyed entries are
	/// skipped.
	/// </summary>
	public void AlertAllEnemy(Vector3 _pos, float _dis)
	{
		foreach(EnemyScript _enemy in _enemys)
		{
			if(_enemy != null)
			{
				if(Vector3.Distance(_enemy.gameObject.transform.position, _pos) < _dis)
				{
					_enemy.ShootPlayer();
				}
			}
		}
	}
	
	#region For Bullet And Camera Handling
		
		public void SetBulletCamera()
		{
			// Levels 1 to 8 of the current theme use bullet camera 0; later levels use camera 1.
			if((StaticVariables.ThemeName == "Theme1" ? StaticVariables._levelNumber : StaticVariables._levelNumber1) <= 8)
			{
				selectedCam = 0;
			}
			else 
			{
				selectedCam = 1;
			}
				
			_camerasForBulltes[selectedCam].gameObject.SetActive(true);
			_camerasForBulltes[selectedCam].SendMessage("SetTheValues");
			_cameraController._pointerTexture.enabled = false;

			_cameraController.fireEffect.SetActive(true);
			
			// The fire effect grows from 1 percent scale over 0.8 seconds, and OffEffect hides it
			// after 2 seconds.
			iTween.ScaleFrom(_cameraController.fireEffect.gameObject, iTween.Hash("x", 0.01, "y", 0.01, "time", 0.8f, "local", true));
			
			Invoke("OffEffect",2f);
		}
		
		private void OffEffect()
		{
				_cameraController.fireEffect.SetActive(false);
		}
			
		/// <summary>
		/// Ends the head-shot camera sequence and starts the deferred reload when the magazine is
		/// empty.
		/// </summary>
		public void BulletCameraOff()
		{
			Debug.Log("Bullet Camera Called");
			_camerasForBulltes[selectedCam].SendMessage("SetBackValues");

			_cameraController.fireEffect.SetActive(false);
			
			if(bulletsCount == 0 && _state != GunStateProp.reloading)
			{
					_state = GunStateProp.reloading;				  
					Invoke("Reload", 1f);
			}

		}
	#endregion For Bullet Camera Handling
	
	#region Camera Handling
		private void SetPlayerCamera(int number)
		{
			// A level number of 0 gives index -1, which is treated as the first anchor.
			if(number == -1)
			{
				number = 0;
			}
			
			_levelManager._playerPos[number].SetActive(true);
			// Parenting to the anchor and zeroing the local pose puts the player exactly at that
			// level's position.
			_player.transform.parent = _levelManager._playerPos[number].transform;
			
			_player.transform.localPosition = Vector3.zero;
			_player.transform.localRotation = Quaternion.Euler(Vector3.zero);
		}
	#endregion Player Camera Handling
	
	public void After()
	{
		// Does nothing when already idle, so a repeated call after the state is reset has no
		// effect.
		if(_state != GunStateProp.idle)
		{
			_state = GunStateProp.idle;
			
			if(_camerasForBulltes[selectedCam].gameObject.activeInHierarchy)
			{
				_camerasForBulltes[selectedCam].SendMessage("SetBackValues");
				
				if(bulletsCount == 0 && _state != GunStateProp.reloading)
				{
					  _state = GunStateProp.reloading;				  
					  Invoke("Reload", 1f);
				}
			}
			
			_cameraController.SetTouchPosition();
			
			if(zoomMode)
			{
				_cameraController._pointerTexture.enabled = true;
			}
		}
	}
	
	#region Level Manage
	public void SetPlayAreaUI(bool on)
	{
		// Once the level is won or lost, the controls stay as they are; callers must run this
		// before setting levelWin or levelFail.
		if(levelWin || levelFail)
			return;
		
		_slider.gameObject.SetActive(on);
		_sliderBar.gameObject.SetActive(on);
		_pause.gameObject.SetActive(on);
		_shootButton.gameObject.SetActive(on);
		_targetBG.gameObject.SetActive(on);
		
		Rect _pixelRect = _sliderBar.pixelInset;
		
		// Uses the same bar mapping as Shoot, so the bar matches the stored value.
		StaticVariables._sliderValue = Mathf.Clamp(StaticVariables._sliderValue, sliderMinHeight, sliderMaxHeight);
		_pixelRect.y = StaticVariables._sliderValue - (sliderMinHeight - Screen.height/10 ) * (StaticVariables._sliderValue / sliderMinHeight);
		
		_sliderBar.pixelInset = _pixelRect;
		
		if(on == false)
		{
				_scopeValText.text = string.Empty;
				
				_targetVal.text = string.Empty;
		}
		else
		{
			   _scopeValText.text = _scopeText;
				_targetVal.text = _levelManager.targetedCount.ToString();
		}
	}
	
	public void LevelWin()
	{
		
		_reload.text = string.Empty;
		
		// A failed level cannot also be won.
		if(levelFail)
			return;
		
		_state = GunStateProp.shooting;
		
		SetPlayAreaUI(false);
		
		_levelComplete.CallAllAnims();
		
		levelWin = true;
		
		SoundManager._soundManager.OnLevelComplete();
		StartCoroutine("SetScoreOfMissionReward", 5000);
		
		if(StaticVariables.ThemeName == "Theme1")
		{
			// Unlocks the next level only when this is the highest unlocked one, so replaying an
			// earlier level changes nothing; the count is saved to PlayerPrefs.
			if(StaticVariables._levelNumber == StaticVariables._unlockedLevels)
			{
				StaticVariables._unlockedLevels++;
				PlayerPrefs.SetInt("UnlockedLevels", StaticVariables._unlockedLevels);
			}
			
			// Level 15 is the last, so the next mission button is hidden.
			if(StaticVariables._levelNumber == 15)
			{
				_nextMission.enabled = false;
			}
		}
		else if(StaticVariables.ThemeName == "Theme2")
		{
			if(StaticVariables._levelNumber1 == StaticVariables._unlockedLevels1)
			{
				StaticVariables._unlockedLevels1++;
				PlayerPrefs.SetInt("UnlockedLevels1", StaticVariables._unlockedLevels1);
			}
		
			if(StaticVariables._levelNumber1 == 15)
			{
				_nextMission.enabled = false;
			}
		}
		
		// Example: two head shots add 5000 + 10000 = 15000 to the saved score.
		StaticVariables._scoreVal+=(int)(5000 + (5000 * headShotCount));
		PlayerPrefs.SetInt("ScoreVal", StaticVariables._scoreVal);
	
	    // The rating check runs after 1.5 seconds and the ad after 1.25 seconds.
	    Invoke("CheckRate", 1.5f);		
		Invoke("AdLevelWin", 1.25f);
	}
	
	public void AdLevelWin() {
		DaldaLorAdsManager.Instance.ShowAd (GameState.LEVEL_COMPLETE);		
		
		if (Application.platform == RuntimePlatform.Android) {
			
		} else {
			print("AdLevelWin is Calling In PC");
		}
	}

	public void AdLevelFail() {
		DaldaLorAdsManager.Instance.ShowAd (GameState.LEVEL_FAIL);		
		
		if (Application.platform == RuntimePlatform.Android) {
			
		} else {
			print("AdLevelFail is Calling In PC");
		}
		// Freezes the game after the fail ad is requested.
		Time.timeScale = 0;
	}
	
	private void CheckRate()
	{
		// After levels 2, 5 and 7 of either theme, calls a static method on a native Android class
		// to show the rating prompt.
		if(StaticVariables.ThemeName == "Theme1")
		{
			if(StaticVariables._levelNumber == 2)
			{
				AndroidJavaClass activityClass = new AndroidJavaClass("com.example.passmsg.MainActivity");
				activityClass.CallStatic("SHOWRATING");	
			}
			
			if(StaticVariables._levelNumber == 5)
			{
				AndroidJavaClass activityClass = new AndroidJavaClass("com.example.passmsg.MainActivity");
				activityClass.CallStatic("SHOWRATING");	
			}
			
			if(StaticVariables._levelNumber == 7)
			{
				AndroidJavaClass activityClass = new AndroidJavaClass("com.example.passmsg.MainActivity");
				activityClass.CallStatic("SHOWRATING");	
			}
		}
		else
		{
			if(StaticVariables._levelNumber1 == 2)
			{
				AndroidJavaClass activityClass = new AndroidJavaClass("com.example.passmsg.MainActivity");
				activityClass.CallStatic("SHOWRATING");	
			}
			
			if(StaticVariables._levelNumber1 == 5)
			{
				AndroidJavaClass activityClass = new AndroidJavaClass("com.example.passmsg.MainActivity");
				activityClass.CallStatic("SHOWRATING");	
			}
			
			if(StaticVariables._levelNumber1 == 7)
			{
				AndroidJavaClass activityClass = new AndroidJavaClass("com.example.passmsg.MainActivity");
				activityClass.CallStatic("SHOWRATING");	
			}
		}
	}
	
	public void NextMission()
	{
		if(StaticVariables.ThemeName == "Theme1")
		{
			// The level number stays capped at 15.
			if(StaticVariables._levelNumber < 15)
			{
				StaticVariables._levelNumber++;
			}	
	    }
		else
		{
			if(StaticVariables._levelNumber1 < 15)
			{
				StaticVariables._levelNumber1++;
			}	
	    }
		
			
		// The loading scene reads this name and reloads the same scene, which then starts at the
		// new level number.
		LoadingGame.levelname = Application.loadedLevelName;
		Application.LoadLevel("LoadingScene");
	}
	
	public void LevelFail()
	{
		_reload.gameObject.SetActive(false);
		// SetPlayAreaUI runs before levelFail is set, because it returns early once that flag is
		// true.
		SetPlayAreaUI(false);
		_levelFail.SetActive(true);
		
			

		Invoke("AdLevelFail", 0.75f);	
		
		levelFail = true;
		
		SoundManager._soundManager.OnLevelFail();
	}
	
	public void LevelPause()
	{
		// Toggles pause: pausing hides the controls and freezes time, and resuming shows them and
		// leaves the time scale at 1.
		if(levelPaused == false)
		{
			levelPaused = true;
			_levelPause.SetActive(true);
			SetPlayAreaUI(false);
			prevTimeScale = Time.timeScale;
			Time.timeScale = 0;
		}
		else
		{
			levelPaused = false;
			_levelPause.SetActive(false);
			SetPlayAreaUI(true);
			Time.timeScale = prevTimeScale;
			Time.timeScale = 1;
		}
	}
	
	public void OFFLevelDetails()
	{
		_shootButton.enabled = true;
		Time.timeScale = 1;
		_levelDetailsUI.SetActive(false);
		SetPlayAreaUI(true);
		_state = GunStateProp.idle;
	}
	#endregion SETTING FOR LEVEL MANAGE
	
	#region Final Score UGui
	
	private IEnumerator SetScoreOfMissionReward(int val)
	{
		// The count-ups run in sequence, mission reward, then head shots, then total, each
		// starting the next.
		yield return new WaitForSeconds(1);
		
		while(val > shownScore)
		{
			// Adds val per second of game time, so each count-up takes about one second whatever
			// val is.
			shownScore+=Time.deltaTime * val;
			
			_missionReward.text = ((int)shownScore).ToString();
			yield return new WaitForSeconds(0.01f);
		}
		
		shownScore = 0;

		// Sets the exact value because the last step can overshoot.
		_missionReward.text = val.ToString();
		
		StartCoroutine("SetScoreOfHeadShots", (int)(headShotCount * 5000));
	}
	
	private IEnumerator SetScoreOfHeadShots(int val)
	{
		yield return new WaitForSeconds(.5f);
		
		while(val > shownScore)
		{
			shownScore+=Time.deltaTime * val;
			
			_headShots.text = ((int)shownScore).ToString();
			yield return new WaitForSeconds(0.01f);
		}
		
		shownScore = 0;

		_headShots.text = val.ToString();
		
		// The total is the mission reward plus the head-shot bonus, matching what LevelWin saved.
		StartCoroutine("SetScoreOfTotal", (int)((5000) + (5000 * headShotCount)));
	}
	
	private IEnumerator SetScoreOfTotal(int val)
	{
			yield return new WaitForSeconds(.5f);
		
		while(val > shownScore)
		{
			shownScore+=Time.deltaTime * val;
			
			_totalScore.text = ((int)shownScore).ToString();
            yield return new WaitForSeconds(0.01f);
		}
		
		shownScore = 0;

		_totalScore.text = val.ToString();
	}
	#endregion Final Score UGui
}
