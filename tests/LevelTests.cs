/*
 * Plays single levels end to end through the GameTest helpers. Each test starts a scene or a level
 * and drives it with Run commands such as waits, clicks, drags, tilts and key presses. It then
 * checks scene objects, shown texts, printed log lines, saved PlayerPrefs and the shared
 * GameManager state. LevelTests covers the details screen, aiming, zoom, shots, fails and
 * reloading, while LevelEndTests covers winning, saved progress, pause, the navigation buttons and
 * two level-specific events. Waits add up, so the bounds of an event come from summing them.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Shorthand for the static GameManager._manager instance that the assertions read state from.
	/// </summary>
	static GameManager Game { get { return GameManager._manager; } }

	[Fact]
	public void LevelStartsStillWithItsDetailsUntilPlayMission()
	{
		// The theme and level number are set before the scene starts, so Theme1Level1 opens
		// showing level 3 and its player point.
		StaticVariables.ThemeName = "Theme1";
		StaticVariables._levelNumber = 3;
		Host.Start("Theme1Level1");
		Run("wait 0.1");
		// Time.time stays the same across a further one-second wait, so game time is frozen until
		// PLAYMISSION is clicked.
		float time = Time.time;
		Run("wait 1");
		Assert.Equal(time, Time.time);
		Assert.True(Shown("Level3") && !Shown("Level1"));
		Assert.Equal("PlayerPoint3", GameObject.FindGameObjectWithTag("Player").transform.parent.name);
		Assert.Equal("Level 3: take out the target\nLeave the girl alone\n", Text("Description"));
		Assert.Equal("3/15", Text("LevelNumber"));
		// Index 3 of _levels is the fourth entry. After its description is edited, SetLevel(3)
		// shows the new text with a trailing newline, so the text is read from that entry when
		// SetLevel runs.
		GameObject level4 = Game._levelManager._levels[3];
		level4.GetComponent<LevelTextandtarget>()._levelDescriptionText = "Take out the target";
		Game._levelManager.SetLevel(3);
		Assert.Equal("Take out the target\n", Text("Description"));
		Assert.True(Printed("InGame Ad is Calling In PC"));
		Assert.False(Shown("SHOOT"));
		// PLAYMISSION sets the time scale back to 1, shows one remaining target and swaps the
		// details panel for the SHOOT button.
		Run("click PLAYMISSION");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("1", Text("TargetVal"));
		Assert.True(Shown("SHOOT") && !Shown("LevelDetails"));
	}

	[Fact]
	public void SliderZoomsInThroughTheScopeAndOut()
	{
		Play(1);
		// Dragging the slider up zooms in. After 3 seconds the scope reads 5.93 X, its overlay is
		// on, the field of view is under 10 degrees and the camera sits 0.5 further forward.
		Run("drag 921 96 921 400", "wait 3");
		Assert.True(Game.zoomMode);
		Assert.Equal("5.93 X", Text("ScopeVal"));
		Assert.True(GameObject.Find("SCOPE").guiTexture.enabled);
		Assert.True(Camera.main.fieldOfView < 10);
		Assert.Equal(new Vector3(0, 1.9f, 0.5f), Camera.main.transform.position);
		// Dragging back down undoes each of these, returning the field of view to 60 and the
		// camera to z 0.
		Run("drag 921 231 921 100", "wait 3");
		Assert.Equal(new Vector3(0, 1.9f, 0), Camera.main.transform.position);
		Assert.False(Game.zoomMode);
		Assert.False(GameObject.Find("SCOPE").guiTexture.enabled);
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void DragAimsWithinLimitsAndAccelSwitchesToTilt()
	{
		Play(1);
		CameraRotationController aim = Camera.main.GetComponent<CameraRotationController>();
		// This drag moves 100 pixels right and 50 up. At 180 degrees per 1024-pixel width and 90
		// per 768-pixel height, that gives rotationX 17.58 and rotationY -5.86, and the camera's x
		// angle takes the opposite sign, 5.86.
		Run("drag 500 400 600 350", "wait 3");
		Assert.Equal(100 * 180 / 1024f, aim.rotationX, 2);
		Assert.Equal(-50 * 90 / 768f, aim.rotationY, 2);
		Assert.Equal(50 * 90 / 768f, Camera.main.transform.localEulerAngles.x, 0);
		// This drag adds 900 x 180 / 1024 = 158 degrees to rotationX and -600 x 90 / 768 = -70 to
		// rotationY, far past the limits, so they clamp to 32 and -8.
		Run("drag 100 700 1000 100", "wait 3");
		Assert.Equal(32, aim.rotationX);
		Assert.Equal(-8, aim.rotationY);
		Assert.Equal(32, Camera.main.transform.localEulerAngles.y, 0);
		// After ACCEL, tilt drives the aim. A forward tilt of 0.65 lifts rotationY past 5 within
		// half a second and holds it at 10, and sideways tilts hold rotationX at 30 and -30, not
		// the drag limit of 32.
		Run("click ACCEL", "tilt 0 0.65", "wait 0.5");
		Assert.True(Game.acclometer);
		Assert.True(aim.rotationY > 5);
		Run("wait 10");
		Assert.Equal(10, aim.rotationY);
		Run("tilt 1 -0.35", "wait 10");
		Assert.Equal(30, aim.rotationX);
		Run("tilt -1 -0.35", "wait 45");
		Assert.Equal(-30, aim.rotationX);
	}

	[Fact]
	public void BodyShotDropsTheEnemyAndWinsThreeSecondsLater()
	{
		Play(1);
		// A body shot logs the shot and shell sounds at once and the fall by 0.2 seconds, and it
		// disables the target's animator at normal time speed.
		Shoot(AtBody);
		Assert.True(Printed("sound: shoot") && Printed("sound: shellFall"));
		Run("wait 0.2");
		Assert.True(Printed("sound: characterFall"));
		Assert.Equal("0", Text("TargetVal"));
		Assert.False(GameObject.Find("Target").transform.GetChild(0).GetComponent<Animator>().enabled);
		Assert.Equal(1, Time.timeScale);
		// The win flag is set between 2.9 and 3.1 seconds after the shot, and no fail follows. A
		// body shot scores 5000 with no head-shot points.
		Run("wait 2.7");
		Assert.False(Game.levelWin);
		Run("wait 0.2");
		Assert.True(Game.levelWin);
		Run("wait 5");
		Assert.False(Game.levelFail);
		Assert.Equal("0", Text("HeadShots"));
		Assert.Equal("5000", Text("TotalScore"));
	}

	[Fact]
	public void HeadShotFollowsTheBulletInSlowMotionAndAddsTheBonus()
	{
		Play(1);
		// Shoot with no target lands a head shot, as the 5000 head-shot score below shows, and one
		// second later time runs at 0.05 behind the bullet camera.
		Shoot();
		Run("wait 1");
		Assert.Equal(0.05f, Time.timeScale);
		BulletCamera follow = GameObject.Find("BulletCamera1").GetComponent<BulletCamera>();
		// Pressing 2 while the camera follows switches its effect to Effect2.
		Run("key Alpha2");
		Assert.Equal(CameraFollowEffects.Effect2, follow._cameraEffect);
		// Once the bullet camera closes, the 5000 head-shot bonus is added to the 5000 body score,
		// giving 10000, which is also saved as ScoreVal.
		Run("wait 15");
		Assert.False(Shown("BulletCamera1"));
		Assert.Equal("5000", Text("HeadShots"));
		Assert.Equal("10000", Text("TotalScore"));
		Assert.Equal(10000, PlayerPrefs.GetInt("ScoreVal"));
	}

	[Fact]
	public void AfterLevelEightTheOtherBulletCameraFollows()
	{
		// In level 9, BulletCamera2 follows the shot instead of BulletCamera1, at the same 0.05
		// time scale.
		Play(9);
		Shoot();
		Run("wait 0.1");
		Assert.True(Shown("BulletCamera2") && !Shown("BulletCamera1"));
		Assert.Equal(0.05f, Time.timeScale);
	}

	[Fact]
	public void MissMakesSmokeAndAnAlertedEnemyShootsThePlayer()
	{
		Play(1);
		// A miss spawns smoke and adds an Alert parameter to the target's animator. About 4.7
		// seconds after the shot the target shoots and the level fails as spotted.
		Shoot(AtWall);
		Run("wait 0.2");
		Assert.True(Shown("Smoke"));
		Animator target = GameObject.Find("Target").transform.GetChild(0).GetComponent<Animator>();
		Assert.True(target.parameters.ContainsKey("Alert"));
		Run("wait 4.5");
		Assert.Equal(true, target.parameters["Shoot"]);
		Assert.Equal("You have been spoted", Text("FailReason"));
	}

	[Fact]
	public void WalkerAlertedByAMissAndShotStaysDown()
	{
		Play(2);
		// The first zoomed shot, 1.2 seconds into level 2, is the miss that alerts the walker,
		// which stops near x 6.4.
		Run("drag 921 96 921 400", "wait 1.2", "click SHOOT", "wait 0.2");
		Transform target = GameObject.Find("Target").transform;
		Assert.Equal(6.4f, target.position.x, 1);
		// At the zoomed field of view of 6.3 degrees, onto the stopped walker's body.
		Run("drag 300 400 793 295", "wait 2", "click SHOOT", "wait 0.3");
		// The hit disables the animator, and two seconds later the body is still at x 6.4, so it
		// stays down.
		Assert.False(target.GetChild(0).GetComponent<Animator>().enabled);
		Run("wait 2");
		Assert.Equal(6.4f, target.position.x, 1);
	}

	[Fact]
	public void HittingTheGirlFailsTheLevel()
	{
		Play(1);
		// Hitting the girl sets her Dead flag and disables her EnemyScript at once, but the fail
		// shows only within the next 3 seconds.
		Shoot(AtGirl);
		Run("wait 0.2");
		Assert.Equal(true, GameObject.Find("GirlBody").GetComponent<Animator>().parameters["Dead"]);
		Assert.False(GameObject.Find("Girl").GetComponent<EnemyScript>().enabled);
		Assert.False(Game.levelFail);
		Run("wait 3");
		Assert.Equal("Killed an inocent", Text("FailReason"));
	}

	[Fact]
	public void EscapeFailsTheLevelWithItsScreenSoundAdAndTimeStop()
	{
		// Level 2 fails unprompted between 4 and 5.5 seconds, hiding SHOOT and logging the fail
		// sound. The fail ad follows within another second, after which time is stopped at scale
		// 0.
		Play(2);
		Run("wait 4");
		Assert.False(Game.levelFail);
		Run("wait 1.5");
		Assert.True(Game.levelFail);
		Assert.Equal("You miss the shot", Text("FailReason"));
		Assert.True(Printed("sound: levelFail"));
		Assert.False(Shown("SHOOT"));
		Run("wait 1");
		Assert.True(Printed("ads: show ad for LEVEL_FAIL") && Printed("AdLevelFail is Calling In PC"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void EmptyMagazineReloadsOverTheGunsReloadTime()
	{
		Play(1);
		Shoot(AtBody);
		Run("wait 1");
		Assert.Equal(GunStateProp.idle, Game._state);
		// Counting from the first F, the gun is reloading by 1.5 seconds, plays the reload sound
		// by 3, shows Reloading... by 3.5 and is idle by 4.1.
		Run("key F", "wait 1.5");
		Assert.Equal(GunStateProp.reloading, Game._state);
		Run("key F", "wait 1.5");
		Assert.True(Printed("sound: reload"));
		Run("wait 0.5");
		Assert.Equal("Reloading...", Text("Reload"));
		Run("wait 0.6");
		Assert.Equal(GunStateProp.idle, Game._state);
		// The shoot count of 2 shows that the F pressed during the reload did not fire.
		Assert.Equal(2, Count("sound: shoot"));
		// A second press-and-reload cycle logs the reload sound once more.
		Run("wait 1.5", "key F", "wait 0.5", "key F", "wait 3");
		Assert.Equal(2, Count("sound: reload"));
	}
}

public class LevelEndTests : GameTest
{
	static GameManager Game { get { return GameManager._manager; } }

	[Fact]
	public void WinShowsCountedScoresSavesProgressAndAsksForAnAd()
	{
		Host.Start("Menu");
		// Starts from the menu, so level 1 is reached through mission and gun selection before the
		// win.
		Run("wait 0.1", "click PLAY", "click SATRT MISSION 1", "click GUNSELECTION_PLAY", "wait 3.5", "click PLAYMISSION");
		Shoot(AtBody);
		Run("wait 3.2");
		Assert.True(Shown("LevelComplete") && !Shown("SHOOT"));
		Assert.True(Printed("sound: levelComplete"));
		// HOME starts left of the screen and reaches x 0 within 1.5 seconds.
		Assert.True(GameObject.Find("HOME").transform.position.x < 0);
		Run("wait 1.5");
		Assert.Equal(0, GameObject.Find("HOME").transform.position.x);
		Assert.True(Printed("ads: show ad for LEVEL_COMPLETE") && Printed("AdLevelWin is Calling In PC"));
		// Winning level 1 requests the level-complete ad but no rating prompt.
		Assert.DoesNotContain(Engine.printed, l => l.Contains("SHOWRATING"));
		// MissionReward is read mid-count, above 0 and below the 5000 total reached 3 seconds
		// later.
		int reward = int.Parse(Text("MissionReward"));
		Assert.True(reward > 0 && reward < 5000);
		Run("wait 3");
		Assert.Equal("5000", Text("TotalScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Equal(5000, PlayerPrefs.GetInt("ScoreVal"));

		// After Restart the menu reads the saved values back: NEXT reaches level 2 and the static
		// score is 5000.
		Restart();
		Host.Start("Menu");
		Run("wait 0.1", "click PLAY", "click NEXT");
		Assert.Equal("2/15", Text("LevelText"));
		Assert.Equal(5000, StaticVariables._scoreVal);
	}

	[Fact]
	public void WinningLevelFiveAsksForARating()
	{
		Play(5);
		Shoot(AtBody);
		Run("wait 5");
		// Unlike level 1, winning level 5 logs a Java call to SHOWRATING.
		Assert.True(Printed("java: com.example.passmsg.MainActivity.SHOWRATING()"));
	}

	[Fact]
	public void WinningTheLastLevelOfMissionTwoSavesItsUnlockAndHidesNextMission()
	{
		// With _unlockedLevels1 at 15, Play(15, 2) runs the last level of the second mission. The
		// win saves 16 as UnlockedLevels1 and leaves UnlockedLevels at 0.
		StaticVariables._unlockedLevels1 = 15;
		Play(15, 2);
		Shoot(AtBody);
		Run("wait 4");
		Assert.Equal(16, PlayerPrefs.GetInt("UnlockedLevels1"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedLevels"));
		// NEXT MISSION is disabled here, and a tap inside its screen rectangle leaves the scene at
		// Theme2Level1.
		GUITexture next = GameObject.Find("NEXT MISSION").guiTexture;
		Assert.False(next.enabled);
		Run("tap " + (next.GetScreenRect().x + 5) + " " + (next.GetScreenRect().y + 5), "wait 0.1");
		Assert.Equal("Theme2Level1", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndHidesControlsUntilPausedAgain()
	{
		Play(1);
		// PAUSE toggles: the first click stops time and shows the pause panel instead of SHOOT,
		// and the second click restores both.
		Run("click PAUSE");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("LevelPause") && !Shown("SHOOT"));
		Run("click PAUSE");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("SHOOT") && !Shown("LevelPause"));
	}

	[Fact]
	public void NextMissionRetryAndHomeAfterALevel()
	{
		Play(1);
		Shoot(AtBody);
		// NEXT MISSION reloads the same scene at level 2. RETRY MISSION after that level's fail,
		// and RETRY from pause, restart level 2, and HOME loads the menu.
		Run("wait 5", "click NEXT MISSION", "wait 3.5");
		Assert.Equal("Theme1Level1", Application.loadedLevelName);
		Assert.Equal("2/15", Text("LevelNumber"));
		Run("click PLAYMISSION", "wait 6", "click RETRY MISSION", "wait 3.5");
		Assert.Equal("2/15", Text("LevelNumber"));
		Run("click PLAYMISSION", "click PAUSE", "click RETRY", "wait 3.5");
		Assert.True(Shown("PLAYMISSION"));
		Run("click PLAYMISSION", "click PAUSE", "click HOME", "wait 3.5");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LorryInLevelTenCrushesTheEnemyInItsWay()
	{
		Play(10);
		// In level 10 the guard disappears within 1.5 seconds while the lorry moves past x -5.
		Assert.True(Shown("Guard"));
		Run("wait 1.5");
		Assert.False(Shown("Guard"));
		Assert.True(GameObject.Find("Lorry").transform.position.x > -5);
	}

	[Fact]
	public void KeyDTurnsEnemiesIntoRagdolls()
	{
		Play(1);
		// Key D disables the target character's animator and makes every rigidbody under it
		// non-kinematic, so physics takes over the body.
		Run("wait 0.1", "key D");
		Transform character = GameObject.Find("Target").transform.GetChild(0);
		Assert.False(character.GetComponent<Animator>().enabled);
		Assert.All(character.GetComponentsInChildren<Rigidbody>(), body => Assert.False(body.isKinematic));
	}
}
