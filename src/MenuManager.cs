/*
 * Runs the menu's panels: main menu, settings, store pages, the two missions with their level
 * pickers, and gun selection. Start reads back the progress that GameManager.LevelWin saves.
 * ClickEventManager calls it through _menuManager, and sends SetGun and BUYGUN to the main
 * camera, which carries it.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

	/// <summary>
	/// The first MenuManager enabled. A later one leaves it in place.
	/// </summary>
	public static MenuManager _menuManager;

	public GameObject _mainMenu;
	public GameObject _settings;
	public GameObject _store;
	public GameObject[] _storePages;
	public GameObject _missions;
	public GameObject _gunSelection;
	public GameObject[] _guns;

	public GUIText _levelText;
	public GUIText _levelText1;

	/// <summary>
	/// Index of the store page on show, kept by ShowStorePage.
	/// </summary>
	private int _storePage;

	private void OnEnable()
	{
		if(_menuManager == null)
		{
			_menuManager = this;
		}
	}

	void Start()
	{
		// With nothing saved, one level is unlocked in each mission and the score is 0.
		StaticVariables._unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels", 1);
		StaticVariables._unlockedLevels1 = PlayerPrefs.GetInt("UnlockedLevels1", 1);
		StaticVariables._scoreVal = PlayerPrefs.GetInt("ScoreVal");

		// 0 means no level chosen yet. A level chosen earlier is kept when the menu loads again.
		if(StaticVariables._levelNumber == 0)
			StaticVariables._levelNumber = 1;
		if(StaticVariables._levelNumber1 == 0)
			StaticVariables._levelNumber1 = 1;

		ShowPanel(_mainMenu);
		SetLevelText();
	}

	void ShowPanel(GameObject _panel)
	{
		// Settings always closes when the panel changes, and the four panels show one at a time.
		_settings.SetActive(false);
		_mainMenu.SetActive(_panel == _mainMenu);
		_store.SetActive(_panel == _store);
		_missions.SetActive(_panel == _missions);
		_gunSelection.SetActive(_panel == _gunSelection);
	}

	void SetLevelText()
	{
		_levelText.text = StaticVariables._levelNumber + "/15";
		_levelText1.text = StaticVariables._levelNumber1 + "/15";
	}

	// One level up within the unlocked ones; past the last unlocked, the unlock-all offer.
	int NextLevel(int _level, int _unlocked)
	{
		// With level 3 and 5 unlocked, Next gives 4. With 3 unlocked it stays 3 and shows the
		// alert. At 15 it stays and shows nothing.
		if(_level < _unlocked && _level < 15)
			return _level + 1;

		if(_level < 15)
			NativeAlertExample.ShowLevelsAlert();
		return _level;
	}

	public void OnPlayClick()
	{
		ShowPanel(_missions);
	}

	public void OnThemeHomeClick()
	{
		ShowPanel(_mainMenu);
	}

	public void OnStartMission(int _mission)
	{
		// Mission 1 gives "Theme1".
		StaticVariables.ThemeName = "Theme" + _mission;
		ShowPanel(_gunSelection);
		SetGun();
	}

	public void NextButtonClick()
	{
		StaticVariables._levelNumber = NextLevel(StaticVariables._levelNumber, StaticVariables._unlockedLevels);
		SetLevelText();
	}

	public void PreButtonClick()
	{
		if(StaticVariables._levelNumber > 1)
			StaticVariables._levelNumber--;
		SetLevelText();
	}

	public void NextButtonClick1()
	{
		StaticVariables._levelNumber1 = NextLevel(StaticVariables._levelNumber1, StaticVariables._unlockedLevels1);
		SetLevelText();
	}

	public void PreButtonClick1()
	{
		if(StaticVariables._levelNumber1 > 1)
			StaticVariables._levelNumber1--;
		SetLevelText();
	}

	public void OnSettingsClick()
	{
		_settings.SetActive(true);
	}

	public void OnSettingsHome()
	{
		_settings.SetActive(false);
	}

	public void OnStoreClick()
	{
		ShowPanel(_store);
		ShowStorePage(0);
	}

	public void ONStoreHomeClick()
	{
		ShowPanel(_mainMenu);
	}

	public void OnStoreNext()
	{
		// Next and previous stop at the ends, and showing a page turns the others off.
		if(_storePage < _storePages.Length - 1)
			ShowStorePage(_storePage + 1);
	}

	public void OnStorePre()
	{
		if(_storePage > 0)
			ShowStorePage(_storePage - 1);
	}

	void ShowStorePage(int _page)
	{
		_storePage = _page;
		for(int i = 0; i < _storePages.Length; i++)
		{
			_storePages[i].SetActive(i == _page);
		}
	}

	void SetGun()
	{
		for(int i = 0; i < _guns.Length; i++)
		{
			// Only the selected gun shows, and a number outside 0 to 4 shows none.
			_guns[i].SetActive(i == StaticVariables._selectedGunNumber);
		}
	}

	void BUYGUN()
	{
		NativeAlertExample.ShowGunsAlert();
	}
}
