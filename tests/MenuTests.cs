/*
 * Exercises the loading scene and the menu: panel switching, the level and gun pickers, sound,
 * purchases, sharing and menu ads. Each test starts a scene through Host, drives it with Run
 * commands and checks shown objects, texts and printed lines. Store, dialog and Java calls are
 * checked only through those printed lines, and every store request here is answered as not
 * bought.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LoadingShowsDotsThenLoadsTheMenu()
	{
		Host.Start("LoadingScene");
		Run("wait 0.1");
		// One dot shows at 0.1 seconds and two at 0.3, and the menu loads between 2.8 and 3.3
		// seconds in.
		Assert.Equal(".", Text("LoadingText"));
		Run("wait 0.2");
		Assert.Equal("..", Text("LoadingText"));
		Run("wait 2.5");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Run("wait 0.5");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsSwitchPanels()
	{
		Host.Start("Menu");
		Run("wait 0.1", "click PLAY");
		Assert.True(Shown("Missions"));
		Assert.False(Shown("MainMenu"));
		// Settings opens over the main menu, while PLAY replaces the main menu with the missions
		// panel.
		Run("click THEME_HOME", "click SETTINGS");
		Assert.True(Shown("Settings") && Shown("MainMenu"));
		Run("click SETTINGS_HOME");
		Assert.False(Shown("Settings"));
		Run("click SETTINGS", "click STORE");
		Assert.False(Shown("Settings"));
		Assert.True(Shown("StorePage1"));
		// Two clicks of STORE_NEXT still land on page 2 and two of STORE_PRE on page 1, so paging
		// stops at both ends.
		Run("click STORE_NEXT", "click STORE_NEXT");
		Assert.True(Shown("StorePage2"));
		Run("click STORE_PRE", "click STORE_PRE");
		Assert.True(Shown("StorePage1"));
		Run("click STORE_HOME");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("Store"));
	}

	[Fact]
	public void LevelPickersStayWithinTheSavedUnlockedLevels()
	{
		// With 3 levels saved, PRE stays at level 1 and NEXT stops at 3, opening the unlock-all
		// dialog only when pushed past it.
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		Host.Start("Menu");
		Run("wait 0.1", "click PLAY");
		Assert.Equal("1/15", Text("LevelText"));
		Run("click PRE", "click NEXT", "click NEXT");
		Assert.Equal("3/15", Text("LevelText"));
		Assert.DoesNotContain(Engine.printed, l => l.StartsWith("dialog"));
		Run("click NEXT");
		Assert.Equal("3/15", Text("LevelText"));
		Assert.True(Printed("dialog: Do you want to unlock all levels? [Yes] [No]"));
		// The second mission's picker, bounded by _unlockedLevels1, stays at 1 and asks once, on
		// NEXT1.
		Run("click NEXT1", "click PRE1", "click PRE1");
		Assert.Equal("1/15", Text("LevelText1"));
		Assert.Equal(2, Engine.printed.FindAll(l => l.StartsWith("dialog")).Count);
		// With 16 unlocked, fifteen NEXT1 clicks stop at 15/15, and the extra click asks nothing.
		StaticVariables._unlockedLevels1 = 16;
		for (int i = 0; i < 15; i++) Run("click NEXT1");
		Assert.Equal("15/15", Text("LevelText1"));
		Assert.Equal(2, Engine.printed.FindAll(l => l.StartsWith("dialog")).Count);
	}

	[Fact]
	public void StartMissionSetsTheThemeAndPlayLoadsItsLevel()
	{
		Host.Start("Menu");
		// SATRT MISSION 2 sets Theme2 and opens gun selection, and its play button loads
		// Theme2Level1 within 3.2 seconds.
		Run("wait 0.1", "click PLAY", "click SATRT MISSION 2");
		Assert.Equal("Theme2", StaticVariables.ThemeName);
		Assert.True(Shown("GunSelection"));
		Run("click GUNSELECTION_PLAY", "wait 3.2");
		Assert.Equal("Theme2Level1", Application.loadedLevelName);
	}

	[Fact]
	public void GunButtonsShowTheChosenGunWhichTurnsOnDrag()
	{
		Host.Start("Menu");
		// GUN3 shows only gun 3. A tap barely turns it, while a 200-pixel drag turns it clearly.
		Run("wait 0.1", "click PLAY", "click SATRT MISSION 1", "click GUN3");
		Assert.Equal(3, StaticVariables._selectedGunNumber);
		Assert.True(Shown("Gun3"));
		Assert.False(Shown("Gun0"));
		Run("wait 1");
		Vector3 before = GameObject.Find("Gun3").transform.forward;
		Run("tap 500 650");
		Assert.True(Vector3.Distance(before, GameObject.Find("Gun3").transform.forward) < 0.05f);
		Run("drag 500 650 700 650", "wait 0.5");
		Assert.True(Vector3.Distance(before, GameObject.Find("Gun3").transform.forward) > 0.35f);
		Run("click GUNBUYBUTTON");
		Assert.True(Printed("dialog: Do you want to unlock all Guns? [Yes] [No]"));
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesAndOneMusicSourceOutlivesLevels()
	{
		Host.Start("Menu");
		// Muting sets the volume to 0 and shows the soundON texture, and unmuting restores 1 and
		// soundOFF.
		Run("wait 0.1", "click SETTINGS", "click SOUND");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("soundON", GameObject.Find("SOUND").guiTexture.texture.name);
		Run("click SOUND");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("soundOFF", GameObject.Find("SOUND").guiTexture.texture.name);
		// The same Music object is the only AudioSource-tagged object both in the level and back
		// in the menu, so it persists across scene loads without a duplicate.
		GameObject music = GameObject.Find("Music");
		Run("click SETTINGS_HOME", "click PLAY", "click SATRT MISSION 1", "click GUNSELECTION_PLAY", "wait 3.5");
		Assert.True(music == GameObject.FindGameObjectWithTag("AudioSource"));
		Run("click PLAYMISSION", "click PAUSE", "click HOME", "wait 3.5");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("AudioSource"));
		Assert.True(music == GameObject.FindGameObjectWithTag("AudioSource"));
	}

	[Fact]
	public void EveryPurchaseAsksTheStoreWhichAnswersUnpaid()
	{
		Host.Start("Menu");
		Run("wait 0.1", "click STORE");
		// Each of the first eight allSkus entries is logged as not bought exactly once.
		foreach (string pack in new[] { "NoAds", "MiniPack", "BoosterPack", "ProPack" }) Run("click " + pack);
		Run("click STORE_NEXT");
		foreach (string pack in new[] { "SuperPack", "MegaPack", "UltraPack", "SuperSurplusPack" }) Run("click " + pack);
		for (int i = 0; i < 8; i++)
			Assert.Equal(1, Count("store: " + DaldaLorInApps.Instance.allSkus[i] + " was not bought"));
		Run("click STORE_HOME", "click PLAY", "click unlckalllvls");
		Assert.Equal(1, Count("store: alllevels was not bought"));
		// No closes the dialog without a request, so the following Yes finds no dialog. A fresh
		// dialog answered Yes makes the second request.
		Run("click NEXT", "answer No", "answer Yes");
		Assert.Equal(1, Count("store: alllevels was not bought"));
		Assert.True(Printed("no dialog is open"));
		Run("click NEXT", "answer Yes");
		Assert.Equal(2, Count("store: alllevels was not bought"));
		Run("click SATRT MISSION 1", "wait 1.2");
		// The unlock-all-guns button reaches x 0.04 within 1.2 seconds. Both it and the buy
		// button's Yes request allguns.
		Assert.Equal(0.04f, GameObject.Find("unlckallguns").transform.position.x, 3);
		Run("click unlckallguns", "click GUNBUYBUTTON", "answer Yes");
		Assert.Equal(2, Count("store: allguns was not bought"));
	}

	[Fact]
	public void ShareButtonsShareAndPromoCodeAsksJava()
	{
		Host.Start("Menu");
		// Each of the four share buttons logs one share, and P CODE asks the Java side for the
		// promo prompt with its message and code.
		Run("wait 0.1", "click FB", "click FBMSG", "click TWITTER", "click WATSAPP", "click P CODE");
		Assert.Equal(4, Count("ads: share"));
		Assert.True(Printed("java: com.example.passmsg.MainActivity.showPromoCode(Enter Promo Code to Unlock All Levels and Guns, PROMO2015)"));
	}

	[Fact]
	public void MenuAdsAndMoreGames()
	{
		Host.Start("Menu");
		Run("wait 0.1");
		// The menu ad shows on start. Taps at (845, 650) and (931, 703) hit its market link and
		// its close button, and MG then opens the publisher's market search.
		Assert.True(Printed("Menu Ad is Calling In PC") && Printed("ads: hide the G+ button"));
		Run("tap 845 650");
		Assert.True(Printed("ads: open the market page"));
		Run("tap 931 703");
		Assert.True(Printed("ads: menu ad closed"));
		Assert.False(Shown("MenuAdPopup"));
		Run("click MG");
		Assert.True(Printed("open url: market://search?q=pub:Example Studio") && Printed("k"));
	}
}
