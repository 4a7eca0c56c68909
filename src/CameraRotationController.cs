/*
 * Aims the rifle camera from mouse, tilt or a one-finger drag and eases the field of view toward a
 * zoom target. Start registers this controller and the gun end points with GameManager, reads the
 * selected gun's properties and shows only that gun's model. Each frame Update turns input into
 * rotationX (yaw) and rotationY (pitch) unless winning or reloading, eases FinalRotWithLerp toward
 * them, adds gun sway and applies it unless the level has ended. ZoomClicked toggles the scope
 * view, and After runs one second later to swap the scope overlay and camera position.
 */
using UnityEngine;

public class CameraRotationController : MonoBehaviour {

	public float _minXAngle;
	public float _maxXAngle;
	public float _minYAngle;
	public float _maxYAngle;

	public float sensitivityX;
	public float sensitivityY;

	public GUITexture _tarsperent;
	public GUITexture _pointerTexture;

	public Transform _secondCam;
	public Transform _gunEndPos;
	public Transform _gunEndPos2;
	public Camera _targetCamera;
	
	public float _targetFieldOfView;
	public GameObject _gun;
	public GameObject fireEffect;
	public GameObject[] _guns;
		

	public float rotationY;
	public float rotationX;
	public Animator _gunAnim;


	private Vector3 positionTemp;
	private Vector3 firstPoint;
	private Vector3 secondPoint;
	private Transform rotationTemp;
	private float magnitude;
	
	
	private float extraXVal;
	private float extraYVal;
	private float xTemp;
	private float yTemp;
	
	private float downTime;
	private float fingerId;
	private float scopeVal;

	private Vector3 _startPos;
	private Vector3 FinalRotWithLerp;

	bool lookinginSecondCam;

	float tempRotationY;

	Gunproperties _currentGun;
	// Use this for initialization
	void Start () {
		GameManager._manager._state = GunStateProp.idle;
		// Pitch goes on Euler x negated, so a larger rotationY looks up; yaw goes on Euler y.
		transform.localEulerAngles = new Vector3(-rotationY+extraXVal,rotationX+extraYVal,0);	
		_startPos = transform.position;

		_targetFieldOfView=60;
		positionTemp = transform.position;
		rotationTemp = transform;
		
		// These names in the scene replace any textures assigned in the inspector.
		_tarsperent=GameObject.Find("TRANSPERENT").guiTexture;
		_pointerTexture=GameObject.Find("SCOPE").guiTexture;
		GameManager._manager._cameraController=this;
		GameManager._manager._gunEndPos = _gunEndPos.gameObject;
		GameManager._manager._gunEndPos2 = _gunEndPos2.gameObject;
		GameManager._manager._gun = _gun;
		
	
		// The scope texture covers the whole screen.
		_pointerTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		scopeVal = GameManager._manager._GunsPropertie[StaticVariables._selectedGunNumber]._maxScopeVal;

		_currentGun=GameManager._manager._GunsPropertie[StaticVariables._selectedGunNumber];
		GameManager._manager.sliderMaxValue=_currentGun._range;

		SetGuns();
	}
	void SetGuns(){
		if(StaticVariables.ThemeName=="Theme1"){
			_pointerTexture.texture=GameManager._manager._scope2;
		}else{
			_pointerTexture.texture=GameManager._manager._scope1;	
		}

		for(int i = 0; i<_guns.Length;i++){
			if(i==StaticVariables._selectedGunNumber){
				_guns[i].SetActive(true);
				// Replaces the end point set above with the active gun's first child and moves the
				// fire effect to it.
				GameManager._manager._gunEndPos=_guns[i].transform.GetChild(0).gameObject;
				fireEffect.transform.position=GameManager._manager._gunEndPos.transform.position;
			}else{
				_guns[i].SetActive(false);
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if(GameManager._manager._state!=GunStateProp.wining && GameManager._manager._state!=GunStateProp.reloading){
			// The nonzero check avoids dividing by a zero slider value.
			if(GameManager._manager.zoomMode && StaticVariables._sliderValue!=0){
				
				// With sliderMinHeight 100, slider 200 and scopeVal 5: 30*0.5 - 2.5 - 5 = 7.5
				// degrees.
				_targetFieldOfView=30*(GameManager._manager.sliderMinHeight/StaticVariables._sliderValue) -2.5f - scopeVal;
			}
			if(GameManager._manager.forMobile==false){
				
				float temp = transform.localEulerAngles.y + Input.GetAxis("Mouse X")*sensitivityX;
				// Pitch adds up in tempRotationY, and only the copy in rotationY is clamped.
				tempRotationY += Input.GetAxis("Mouse Y")*sensitivityY;

				rotationX = Mathf.Clamp (temp ,_minXAngle,_maxXAngle);
				rotationY = Mathf.Clamp (tempRotationY ,_minYAngle,_maxYAngle);
				
				// Sensitivity follows the zoom: 5 at 60 degrees and 2.5 at 30, used from the next
				// frame.
				sensitivityX = 5*_targetFieldOfView/60;
				sensitivityY = 5*_targetFieldOfView/60; 
			}
			else{
				if(GameManager._manager.acclometer){
					
					sensitivityX =5*_targetFieldOfView/400;
					sensitivityY =5*_targetFieldOfView/300;
					
					rotationX = Mathf.Clamp(Mathf.DeltaAngle(0,transform.localEulerAngles.y) + Input.acceleration.x*sensitivityX ,_minXAngle,_maxXAngle);
					// The 0.35 offset means a y reading of -0.35 leaves pitch unchanged.
					rotationY = Mathf.Clamp(rotationY + (Input.acceleration.y +.35f)*sensitivityY ,_minYAngle,_maxYAngle);
				}
				else{
					// Drags are ignored while the zoom slider is being touched.
					if(GameManager._manager.slideBarTouch==false){
						if(Input.touchCount!=0){
							if(Input.GetTouch(0).phase==TouchPhase.Began){
								fingerId = Input.GetTouch(0).fingerId;
								
								firstPoint = Input.GetTouch(0).position;
								xTemp = rotationX;
								yTemp = rotationY;
							}
							if(Input.GetTouch(0).phase==TouchPhase.Moved){
								if(fingerId==Input.GetTouch(0).fingerId){
									secondPoint = Input.GetTouch(0).position;
									
									// At 60 degrees a drag across the full screen width turns 180
									// degrees and one over the full height 90; at 30 degrees both
									// are halved.
									float tempX = xTemp + ((secondPoint.x - firstPoint.x)*180/Screen.width)*(_targetFieldOfView/60) ;
									float tempY = yTemp + ((secondPoint.y - firstPoint.y)*90/Screen.height)*(_targetFieldOfView/60) ;
									
									
									// The limits shift by fieldOfView/30, so by 2 degrees at 60.
									rotationX = Mathf.Clamp(tempX , _minXAngle+_targetFieldOfView/30,_maxXAngle+_targetFieldOfView/30);
									rotationY = Mathf.Clamp(tempY , _minYAngle+_targetFieldOfView/30,_maxYAngle+_targetFieldOfView/30);
								}
							}
						}
					}
				}
			}
		}
		// Sway grows with stability: at 5, pitch wobbles by up to 0.2 degrees and yaw by about
		// 0.01.
		extraXVal = Mathf.Sin(Time.time)/(10-_currentGun._statbility);
		extraYVal = Mathf.Cos(Time.time)/(100-_currentGun._statbility);

		// Covers deltaTime*2 of the remaining gap each frame, so the camera eases toward the
		// input.
		FinalRotWithLerp.x = Mathf.Lerp(FinalRotWithLerp.x,rotationX,Time.deltaTime*2);
		FinalRotWithLerp.y = Mathf.Lerp(FinalRotWithLerp.y,rotationY,Time.deltaTime*2);
		FinalRotWithLerp.z = 0;

		if(GameManager._manager._state!=GunStateProp.wining && GameManager._manager._state!=GunStateProp.reloading && GameManager._manager.levelWin==false && GameManager._manager.levelFail==false){
			transform.localEulerAngles = new Vector3(-FinalRotWithLerp.y+extraXVal,FinalRotWithLerp.x+extraYVal,0);
		}
		
		SetFieldOfView();
}
	
	/// <summary>
	/// Restarts the drag from the current aim when one finger is down, so the view does not jump.
	/// </summary>
	public void SetTouchPosition(){
		if(Input.touchCount==1){
			firstPoint = Input.GetTouch(0).position;
			xTemp = rotationX;
			yTemp = rotationY;
			
			downTime = Time.time;
		}
	}

	
	/// <summary>
	/// Moves 20 degrees per second and snaps within 1 degree: going from 60 to 30 takes about 1.45
	/// seconds.
	/// </summary>
	void SetFieldOfView(){
		if(_targetFieldOfView != _targetCamera.fieldOfView){
			if(_targetCamera.fieldOfView>_targetFieldOfView+1){
				_targetCamera.fieldOfView-=Time.deltaTime*20;
			}
			else if(_targetCamera.fieldOfView<_targetFieldOfView-1){
				_targetCamera.fieldOfView+=Time.deltaTime*20;
			}
			else{
				_targetCamera.fieldOfView=_targetFieldOfView;
			}
		}
	}	
	
	
	
	/// <summary>
	/// The overlay fades in over 1 second while the gun animation runs; After follows after 1
	/// second of scaled time.
	/// </summary>
	public void ZoomClicked(){
		GameManager._manager.zoomMode=!GameManager._manager.zoomMode;
		iTween.FadeTo(_tarsperent.gameObject,iTween.Hash("alpha",1,"time",1));
		if(lookinginSecondCam==false){
			lookinginSecondCam = true;
			_targetFieldOfView=30;
			_gunAnim.SetTrigger("LookAtScope");
		}
		else{
			_gunAnim.SetTrigger("LookAtScopeBack");
			lookinginSecondCam = false;
			_targetFieldOfView=60;
		}
		Invoke("After",1);
	}
	void After(){
		// As the overlay fades out, zooming in shows the scope and moves the camera to _secondCam,
		// and zooming out hides the scope and returns the camera to its local origin.
		iTween.FadeTo(_tarsperent.gameObject,iTween.Hash("alpha",0,"time",.4));
		if(lookinginSecondCam){
			_pointerTexture.enabled=true;
			_targetCamera.transform.position = _secondCam.position;
			GameManager._manager.SetPlayAreaUI(true);
		}else{
			_pointerTexture.enabled=false;
			_targetCamera.transform.localPosition = Vector3.zero;
		}
	}
}
