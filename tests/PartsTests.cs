/*
 * Checks the menu decorations over time. It also steps a bare GameObject carrying several
 * standalone components with Engine.Step, with no scene loaded.
 */
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void MenuDecorationsBlinkSpinAndShowLater()
	{
		Host.Start("Menu");
		Run("wait 1.5");
		// At 1.5 seconds the background is blue near 0.5 with no red. The spinner turns, stops by
		// 7.6 seconds, and nodz appears between 8.6 and 11.6.
		Assert.InRange(Camera.main.backgroundColor.b, 0.45f, 0.55f);
		Assert.Equal(0, Camera.main.backgroundColor.r);
		Transform spinner = GameObject.Find("BulletRotate").transform;
		Vector3 before = spinner.forward;
		Run("wait 0.1");
		Assert.NotEqual(before, spinner.forward);
		Run("wait 6");
		before = spinner.forward;
		Run("wait 1");
		Assert.Equal(before, spinner.forward);
		Assert.False(GameObject.Find("nodz").guiTexture.enabled);
		Run("wait 3");
		Assert.True(GameObject.Find("nodz").guiTexture.enabled);
	}

	[Fact]
	public void StandAlonePieces()
	{
		PlayerPrefs.SetInt("ScoreVal", 5);
		var o = new GameObject();
		o.AddComponent<DEL>();
		o.AddComponent<Rigidbody>();
		o.AddComponent<HeadShot>();
		o.AddComponent<CharacterController>();
		o.AddComponent<CharacterMovement>();
		CharacterMovement.horizontal = 1;
		// One 0.1-second step zeroes the saved ScoreVal and sets the rigidbody velocity to (0, 0,
		// -500).
		Engine.Step(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("ScoreVal"));
		Assert.Equal(new Vector3(0, 0, -500), o.GetComponent<Rigidbody>().velocity);
		o.GetComponent<Rigidbody>().isKinematic = true;
		// With the rigidbody kinematic, a jump lifts the object above 0.5 while horizontal 1 moves
		// it along x, and ten more steps bring it back to y 0.
		CharacterMovement.jump = true;
		Engine.Step(0.1f);
		Assert.True(o.transform.position.y > 0.5f && o.transform.position.x > 0);
		for (int i = 0; i < 10; i++) Engine.Step(0.1f);
		Assert.Equal(0, o.transform.position.y);
		CharacterMovement.horizontal = 0;
		ClickEventManager.CheckGUIClick("Setting");
		Assert.True(Printed("setting clicked"));
	}
}
