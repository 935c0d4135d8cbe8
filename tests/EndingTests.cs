/*
 * Plays the late game through the GameTest helpers, each test starting from the base constructor's
 * Host.Start and checking state between waits. Order matters inside each test: the white-room
 * trigger only acts once the flashlight and crowbar are taken, and Collision3's delayed step is
 * probed on both sides of its ten seconds. A GameObject captured before a reload is expected to
 * compare equal to null afterwards, while lookup by name finds the new one.
 */
using UnityEngine;
using Xunit;

// The white room, Collision_3, the zombie and the ending, the back button, touch and fades
public class EndingTests : GameTest
{
	[Fact]
	public void WhiteRoomTriggersActOnceForThePlayerAtTheirStage()
	{
		Run("send PlayButton Play", "wait 0.1", "enter WhiteRoom1Trigger", "wait 0.1");
		Assert.False(O("BackWall").activeSelf);
		Gaze("FlashlightGround");
		Gaze("Crowbar");
		// The second enter argument names the entering object; Walker's entry must be ignored, so
		// that only the player's entry raises BackWall.
		Run("enter WhiteRoom1Trigger Walker", "wait 0.1");
		Assert.False(Active("BackWall"));
		Run("enter WhiteRoom1Trigger", "wait 0.1");
		Assert.True(Active("BackWall"));
		Assert.Equal(24.22, Position("Player").z, 2);
		// Log captures what the entry prints; a trigger that has already acted reports itself gone
		// instead of acting again.
		Assert.Contains("WhiteRoom1Trigger is gone", Log("enter WhiteRoom1Trigger"));
		// The 4.1 second wait covers the second trigger's delayed effects, which drive RedLight's
		// green channel to about zero.
		Run("enter WhiteRoom2Trigger", "wait 4.1");
		Assert.False(Active("Flashlight"));
		Assert.Equal(1, Get<Light>("RedLight").color.r);
		Assert.InRange(Get<Light>("RedLight").color.g, -0.05, 0);
		Assert.True(O("WhiteRoom2Trigger") == null);
	}

	[Fact]
	public void Collision3RunsStage5TenSecondsLater()
	{
		Run("send PlayButton Play", "wait 0.1");
		TakeKey();
		Run("enter Collision3 Walker", "enter Collision3", "wait 0.1");
		Assert.False(O("RedLight").activeSelf);
		Assert.False(Get<CapsuleCollider>("Walker").enabled);
		Assert.True(Sound("Collision3").isPlaying);
		Assert.False(O("WhiteRoom").activeSelf);
		// Waiting 9.8 seconds, then 0.2 more, brackets the delayed stage 5 step: the zombie is
		// still hidden before it.
		Run("wait 9.8");
		Assert.False(Active("Zombie"));
		Run("wait 0.2");
		Assert.Equal(47.2, Position("Player").x, 3);
		Assert.Equal(16.9, Position("Player").z, 3);
		Assert.True(Get<CapsuleCollider>("Walker").enabled);
		Assert.False(Sound("GameManagement").isPlaying);
		Assert.True(Active("Zombie") && Active("ZombieCollision"));
		Assert.True(O("Collision3") == null);
		Run("wait 1");
		Assert.Equal(90, Angles("ZombieDoor").y, 0);
	}

	[Fact]
	public void ZombieScaresThenTheGameEndsAndStartsAgain()
	{
		Run("send PlayButton Play", "wait 0.1", "enter Collision3", "wait 10.1");
		Assert.Equal(180, Angles("Zombie").y, 0);
		// The zombie's z is sampled 0.1 and 1.3 seconds after the scare starts, moving from 6.9 to
		// 14.9.
		Run("enter ZombieCollision", "wait 0.1");
		Assert.Equal(6.9, Position("Zombie").z, 3);
		Run("wait 1.2");
		Assert.Equal(14.9, Position("Zombie").z, 3);
		Assert.True(Get<lightend>("ZombieLight").enabled);
		Run("wait 3.2");
		Assert.Equal(100.36, Position("Player").x, 3);
		Assert.False(Active("Objects") || Active("Walker") || Active("Flashlight"));
		// Kept so that after 14 seconds it compares equal to null once the scene reloads, while
		// lookup by name finds a new Player at x 0.
		GameObject player = O("Player");
		Run("wait 14");
		Assert.True(player == null);
		Assert.Equal(0, Position("Player").x);
		Assert.True(Active("Canvas") && Active("MenuCam"));
	}

	[Fact]
	public void BackButtonReloadsOnAndroidOnlyAndFrameRateIsCapped()
	{
		Application.targetFrameRate = -1;
		Host.Start();
		Assert.Equal(60, Application.targetFrameRate);
		GameObject player = O("Player");
		// On a non-Android platform Escape keeps the same Player; on Android the Menu key reloads
		// and destroys it.
		Application.platform = RuntimePlatform.LinuxEditor;
		Run("key Escape", "wait 0.1");
		Assert.True(player == O("Player") && player != null);
		Application.platform = RuntimePlatform.Android;
		Run("key Menu", "wait 0.1");
		Assert.True(player == null);
	}

	[Fact]
	public void TouchSendsActionToObjectsOnly()
	{
		Run("head 180 0", "wait 0.1", "touch 960 540", "wait 0.1");
		Assert.True(O("Collision3") != null && O("RedLight").activeSelf && Get<CapsuleCollider>("Walker").enabled);
		Run("head 90 0", "wait 0.1", "touch 960 540");
		Assert.True(Sound("KeyDoorHandle", 2).isPlaying);
		Run("head 0 0", "wait 0.1", "touch 960 540", "wait 1.5");
		Assert.True(O("FlashlightGround") == null);
		Gaze("Key");
		// With the key taken, a first touch unlocks KeyDoor and a second opens it to 90 degrees.
		Run("head 90 0", "wait 0.1", "touch 960 540", "touch 960 540 0.5", "wait 1.5");
		Assert.Equal(90, Angles("KeyDoor").y, 0);
	}

	[Fact]
	public void IntroAndMenuFade()
	{
		Run("wait 0.5");
		Assert.InRange(Get<SpriteRenderer>("Intro").color.a, 0.45, 0.6);
		Assert.InRange(Get<CanvasRenderer>("Fade").GetAlpha(), 0.4, 0.55);
		Run("wait 1.2");
		// Fade is finished by 1.7 seconds; its alpha is kept to show that it stays put while Intro
		// fades out later.
		float faded = Get<CanvasRenderer>("Fade").GetAlpha();
		Assert.InRange(faded, -0.02, 0);
		Run("wait 1.8");
		float alpha = Get<SpriteRenderer>("Intro").color.a;
		Run("wait 0.1");
		Assert.True(Get<SpriteRenderer>("Intro").color.a < alpha);
		Assert.Equal(faded, Get<CanvasRenderer>("Fade").GetAlpha());
		Run("wait 3");
		Assert.True(O("Intro") == null);
	}
}
