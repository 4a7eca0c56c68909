/*
 * Turns a button's label string into a game action. Menu labels call the MenuManager instance,
 * in-game labels call the GameManager instance, and some labels set shared static values before
 * messaging the main camera or a named object. Scene changes store a target name in
 * LoadingGame.levelname and then load the LoadingScene scene. The two-argument overload carries
 * all real handling.
 */
using UnityEngine;
using System.Collections.Generic;




public class ClickEventManager : MonoBehaviour
{

    static Dictionary<string, int> _toDictionary;
    static Dictionary<string, int> _stringdic;


    /// <summary>
    /// Only the label "Setting" is recognised here, and it just logs.
    /// </summary>
    public static  void CheckGUIClick(string clickedGUI)
    {

        if (clickedGUI == null)
        {
            return;
        }




        Debug.Log(clickedGUI);


        switch (clickedGUI)
        {
            case "Setting":
                Debug.Log("setting clicked");
                break;

        }






    }

    /// <summary>
    /// Labels are matched exactly and are case-sensitive. A label with no case is only logged and
    /// otherwise ignored.
    /// </summary>
    public static void CheckGUIClick(string clickedGUI,GameObject _obj)
    {
        // A null label returns before anything is logged.
        if (clickedGUI == null)
        {
            return;
        }

        Debug.Log(clickedGUI);
        Debug.Log("MG");
        
        switch (clickedGUI)
        {
            case "SETTINGS":
                MenuManager._menuManager.OnSettingsClick();
                break;
            // ZOOM is recognised but does nothing.
            case "ZOOM":
                break;
            case "ACCEL":
                // Flips the GameManager acclometer flag on every press.
                if (GameManager._manager.acclometer)
                    GameManager._manager.acclometer = false;
                else
                    GameManager._manager.acclometer = true;
                break;
            case "PLAY":
                MenuManager._menuManager.OnPlayClick();
                break;
            // These two labels pass mission numbers 1 and 2 to OnStartMission.
            case "SATRT MISSION 1":
                MenuManager._menuManager.OnStartMission(1);
                break;
            case "SATRT MISSION 2":
                MenuManager._menuManager.OnStartMission(2);
                break;
            case "NEXT":
                MenuManager._menuManager.NextButtonClick();
                break;
            case "PRE":
                MenuManager._menuManager.PreButtonClick();
                break;
            case "NEXT1":
                MenuManager._menuManager.NextButtonClick1();
               
                break;
            case "PRE1":
                MenuManager._menuManager.PreButtonClick1();
                break;
            case "PLAYMISSION":
                print("456");
                GameManager._manager.OFFLevelDetails();
                break;
            case "SHOOT":
                GameManager._manager.BulletShoot();
                break;
            case "SETTINGS_HOME":
                MenuManager._menuManager.OnSettingsHome();
                break;
            case "STORE":
                MenuManager._menuManager.OnStoreClick();
                break;
            case "STORE_HOME":
                MenuManager._menuManager.ONStoreHomeClick();
                break;
            // Each GUN case stores its index first, so that whatever handles the SetGun message on
            // the camera's GameObject sees the new value. SendMessage with default options logs an
            // error if no component there has SetGun.
            case "GUN0":
                StaticVariables._selectedGunNumber = 0;
                Camera.main.SendMessage("SetGun");
                break;
            case "GUN1":
                StaticVariables._selectedGunNumber = 1;
                Camera.main.SendMessage("SetGun");
                break;
            case "GUN2":
                StaticVariables._selectedGunNumber = 2;
                Camera.main.SendMessage("SetGun");
                break;
            case "GUN3":
                StaticVariables._selectedGunNumber = 3;
                Camera.main.SendMessage("SetGun");
                break;
            case "GUN4":
                StaticVariables._selectedGunNumber = 4;
                Camera.main.SendMessage("SetGun");
                break;
            case "GUNBUYBUTTON":
                Camera.main.SendMessage("BUYGUN");
                break;
                case "THEME_HOME":
                MenuManager._menuManager.OnThemeHomeClick();
                break;

            // "Theme1" starts Theme1Level1. Any other theme name, including null, starts
            // Theme2Level1.
            case "GUNSELECTION_PLAY":
                if(StaticVariables.ThemeName == "Theme1")
                {
                    LoadingGame.levelname = "Theme1Level1";
                    Application.LoadLevel("LoadingScene");

                }
                else
                {
                    LoadingGame.levelname = "Theme2Level1";
                    Application.LoadLevel("LoadingScene");
                }

                break;

            case "PAUSE":
                
                GameManager._manager.LevelPause();
                break;
            // Toggles the shared sound flag, then has the object named AudioEffect rerun
            // ChangeTexture, which updates the icon and the volume. GameObject.Find returns null
            // if no such object is active, and the SendMessage call then throws.
            case "SOUND":
                if (StaticVariables.soundOff)
                    StaticVariables.soundOff = false;
                else
                    StaticVariables.soundOff = true;
                GameObject.Find("AudioEffect").SendMessage("ChangeTexture");
                break;
            case "HOME":
                LoadingGame.levelname = "Menu";
                Application.LoadLevel("LoadingScene");
                break;
            case "NEXT MISSION":
                GameManager._manager.NextMission();
                break;
            case "RETRY":
                // Reloads the current scene by name through the loading scene. RETRY MISSION does
                // the same.
                LoadingGame.levelname = Application.loadedLevelName;
                Application.LoadLevel("LoadingScene");

                break;
            case "RETRY MISSION":
                LoadingGame.levelname = Application.loadedLevelName;
                Application.LoadLevel("LoadingScene");

                break;
            case "STORE_NEXT":
                MenuManager._menuManager.OnStoreNext();
                break;
            case "STORE_PRE":
                MenuManager._menuManager.OnStorePre();
                break;
            // All four share labels make the same Share call.
            case "FB":
                DaldaLorAdsManager.Instance.Share();
                 break;
            case "FBMSG":
                DaldaLorAdsManager.Instance.Share();
                 break;

            case "TWITTER":
                DaldaLorAdsManager.Instance.Share();
                 break;
            case "WATSAPP":
                DaldaLorAdsManager.Instance.Share();
                break;

             case "MG":
				print("k");
                 break;

            // Calls a static Java method with a prompt string and a code string. AndroidJavaClass
            // works only in an Android player.
            case "P CODE":
                AndroidJavaClass activityClass = new AndroidJavaClass("com.example.passmsg.MainActivity");
                activityClass.CallStatic("showPromoCode", new object[] { "Enter Promo Code to Unlock All Levels and Guns", "PROMO2015" });
                break;

        }






    }




}
