/*
 * Handles taps on a menu ad popup. While the ads manager shows neither its more-games nor its exit
 * screen, each frame casts a ray from the first touch through the camera. On a press, hitting the
 * ad object calls LoadMarketURL, and hitting the close button hides this object and calls
 * CloseMenuAd.
 */
using UnityEngine;

public class MenuAdButtonHandler : MonoBehaviour {

    public Camera MainCamera;
    public GameObject MenuAd;
    public GameObject CloseButton;
    Ray ray;
    RaycastHit hit;
    Vector3 touchPosition;

    // Use this for initialization
    void Start () {
        // Falls back to Camera.main when no camera was assigned in the inspector.
        if(!MainCamera)
        {
            MainCamera = Camera.main;
        }
    }
    
    // Update is called once per frame
    void Update () {
        // Taps are ignored while either of the other popups is showing.
        if (DaldaLorAdsManager.Instance.IsMoreGamesShowing || DaldaLorAdsManager.Instance.IsExitShowing)
            return;

        if (Input.touchCount > 0)
        {
            touchPosition = Input.GetTouch(0).position;

            ray = MainCamera.ScreenPointToRay(touchPosition);
            if (Physics.Raycast(ray, out hit))
            {
                // The ray needs a touch, but the press check reads mouse button 0, which Unity
                // also raises for the first touch through its default touch-to-mouse simulation.
                if(Input.GetMouseButtonDown(0))
                {
                    if (hit.collider.gameObject == MenuAd)
                    {
                        BribeviaDebug.Log("MenuAd Clicked");
                        DaldaLorAdsManager.Instance.LoadMarketURL();
                    }
                    else if (hit.collider.gameObject == CloseButton)
                    {
                        BribeviaDebug.Log("Closed Menu Ad");
                        // Deactivating this object stops its Update, so no more taps are handled
                        // until something reactivates it.
                        gameObject.SetActive(false);
                        DaldaLorAdsManager.Instance.CloseMenuAd();
                    }
                }
            }
        }
    
    }
}
