/*
 * Each test starts after Play, from the constructor below running after the base's Host.Start, and
 * works one object by gaze: light switches, the small lamp, pickups that advance
 * GameManagement.stage, the TV and the two doors. Pickups taken earlier through TakeKey or Gaze
 * set the stage that a door or item checks.
 */
using UnityEngine;
using Xunit;

// Lights, pickups, the TV and the doors, each worked by a full reticle
public class ObjectTests : GameTest
{
	public ObjectTests() => Run("send PlayButton Play", "wait 0.1");

	/// <summary>
	/// Lamp emission is white when lit and black when dark.
	/// </summary>
	static Color Emission(string name) => Get<Renderer>(name).material.GetColor("_EmissionColor");

	[Fact]
	public void LightSwitchStartsAsSetAndTogglesOncePerGaze()
	{
		Assert.True(Active("Light1"));
		Assert.Equal(45, Angles("Lever1").x, 0);
		Assert.Equal(Color.white, Emission("Lamp1"));
		Gaze("Lightswitch1");
		Assert.False(Active("Light1"));
		Assert.Equal(315, Angles("Lever1").x, 0);
		Assert.Equal(315, Angles("Lever2").x, 0);
		Assert.Equal(Color.black, Emission("Lamp2"));
		// Holding the gaze for two seconds must toggle the light only once; only a new gaze
		// toggles it back.
		Run("send Lightswitch2 Activaterecticle", "wait 0.5");
		Assert.True(Active("Light2"));
		Assert.Equal(45, Angles("Lever2").x, 0);
		Assert.Equal(Color.white, Emission("Lamp2"));
		Assert.True(Sound("Lightswitch2").isPlaying);
		Run("wait 1.5");
		Assert.True(Active("Light2"));
		Run("send Lightswitch2 Deactivatereticle");
		Gaze("Lightswitch2");
		Assert.False(Active("Light2"));
		Assert.Equal(315, Angles("Lever2").x, 0);
		Assert.Equal(Color.black, Emission("Lamp2"));
	}

	[Fact]
	public void LightSwitchFollowsItsLight()
	{
		// Light3 is turned on directly, so the switch must follow its light's state rather than
		// its own.
		O("Light3").SetActive(true);
		Run("wait 0.1");
		Gaze("Lightswitch3");
		Assert.False(Active("Light3"));
	}

	[Fact]
	public void LitSmallLampGoesOutAtFirstGaze()
	{
		Assert.True(Active("SmallLampLight"));
		Gaze("SmallLamp");
		Assert.False(Active("SmallLampLight"));
		Gaze("SmallLamp");
		Assert.True(Active("SmallLampLight"));
	}

	[Fact]
	public void FlashlightIsTakenAfterItsSound()
	{
		// The pickup sound plays first; the flashlight is taken between 0.5 and 1.5 seconds,
		// revealing the key.
		Run("send FlashlightGround Activaterecticle", "wait 0.5");
		Assert.True(Sound("FlashlightGround").isPlaying);
		Assert.False(Active("Flashlight"));
		Run("wait 1");
		Assert.True(Active("Flashlight"));
		Assert.True(Active("Key"));
		Assert.True(O("FlashlightGround") == null);
	}

	[Fact]
	public void KeyRunsStage2()
	{
		Gaze("FlashlightGround");
		// Stage 2 starts after 0.5 seconds of gaze, with Light4 on and Table2 moved; HeldKey only
		// appears a second later.
		Run("send Key Activaterecticle", "wait 0.5");
		Assert.Equal(2, Get<GameManagement>("GameManagement").stage);
		Assert.True(Active("Light4"));
		Assert.Equal(-14.63, O("Table2").transform.localPosition.y, 3);
		Assert.Equal(180, Angles("Table2").y, 0);
		Assert.True(Sound("GameManagement").isPlaying);
		Assert.False(Active("HeldKey"));
		Run("wait 1");
		Assert.True(Active("HeldKey"));
		Assert.True(O("Key") == null);
	}

	[Fact]
	public void TvLocksCrowbarDoorAndRunsStage3()
	{
		Gaze("TV", "0.5");
		Assert.True(Get<doormove2_crowbar>("CrowbarDoorHandle").locked);
		Assert.Equal(3, Get<GameManagement>("GameManagement").stage);
		Assert.False(Active("TV"));
	}

	[Fact]
	public void LockedDoorAtAnotherStageStaysLocked()
	{
		// Without the key, the door stays locked and plays its third sound.
		Gaze("KeyDoorHandle", "0.5");
		Assert.True(Sound("KeyDoorHandle", 2).isPlaying);
		Assert.True(Get<doormove>("KeyDoorHandle").locked);
		Assert.True(Active("HeldKey") == false && Angles("KeyDoor").y == 0);
	}

	[Fact]
	public void KeyDoorUnlocksOpensShutsAndShutsBehindThePlayer()
	{
		TakeKey();
		// The first gaze with the key only unlocks the door and uses up the held key; later gazes
		// open and shut the door.
		Gaze("KeyDoorHandle", "0.5");
		Assert.False(Get<doormove>("KeyDoorHandle").locked);
		Assert.False(Active("HeldKey"));
		Assert.True(Sound("KeyDoorHandle", 3).isPlaying);
		Assert.Equal(0, Angles("KeyDoor").y, 0);
		Gaze("KeyDoorHandle");
		Assert.Equal(90, Angles("KeyDoor").y, 0);
		Gaze("KeyDoorHandle", "0.8");
		Assert.Equal(0, Angles("KeyDoor").y, 0);
		Assert.True(Sound("KeyDoorHandle", 1).isPlaying);
		Gaze("KeyDoorHandle");
		Assert.Equal(90, Angles("KeyDoor").y, 0);
		// Walking back through the doorway logs AutoCloseDoor, and the door shuts within another
		// second.
		Assert.Contains("AutoCloseDoor", Log("head 180 0", "wait 0.5", "send Walker Activaterecticle", "wait 2"));
		Run("wait 1");
		Assert.Equal(0, Angles("KeyDoor").y, 0);
	}

	[Fact]
	public void CrowbarDoorOpensShutsAndUnlocksWithKeyAtItsStage()
	{
		// Before any stage the crowbar door opens and shuts freely; after the key and the TV it is
		// locked until gazed at with the key held.
		Gaze("CrowbarDoorHandle");
		Assert.Equal(90, Angles("CrowbarDoor").y, 0);
		Gaze("CrowbarDoorHandle");
		Assert.Equal(0, Angles("CrowbarDoor").y, 0);
		TakeKey();
		Gaze("TV", "0.5");
		Gaze("CrowbarDoorHandle");
		Assert.False(Get<doormove2_crowbar>("CrowbarDoorHandle").locked);
		Assert.False(Active("HeldKey"));
		Assert.Equal(90, Angles("CrowbarDoor").y, 0);
	}

	[Fact]
	public void CrowbarDoorUnlocksWithCrowbarAtStage4()
	{
		// At stage 4 the crowbar alone unlocks the door.
		Gaze("TV", "0.5");
		Gaze("Crowbar");
		Gaze("CrowbarDoorHandle");
		Assert.False(Get<doormove2_crowbar>("CrowbarDoorHandle").locked);
		Assert.False(Active("HeldCrowbar"));
		Assert.Equal(90, Angles("CrowbarDoor").y, 0);
	}

	[Fact]
	public void CrowbarRunsStage4()
	{
		TakeKey();
		Assert.True(Active("Light4"));
		// Stage 4 shows WhiteRoom and turns Light4 off; HeldCrowbar appears a second later.
		Run("send Crowbar Activaterecticle", "wait 0.5");
		Assert.Equal(4, Get<GameManagement>("GameManagement").stage);
		Assert.True(Active("WhiteRoom"));
		Assert.False(Active("Light4"));
		Assert.True(Sound("Crowbar").isPlaying);
		Run("wait 1");
		Assert.True(Active("HeldCrowbar"));
		Assert.True(O("Crowbar") == null);
	}
}
