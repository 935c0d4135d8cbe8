/*
 * Checks the menu scene after each Host.Start: the splash, the VR and controller toggles and which
 * Player, viewer and input components they switch, what Play turns on in each mode, the info panel
 * and the interstitial ad, whose showing is read from console output through Log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.VR;
using Xunit;

// The splash, the menu's toggles and buttons, and the ads
public class MenuTests : GameTest
{
	[Fact]
	public void SplashTurnsVrOffAndLoadsLevel1()
	{
		// VR is forced on before a second start, so the splash must turn it off.
		VRSettings.enabled = true;
		Host.Start();
		Assert.False(VRSettings.enabled);
		Assert.Equal("Level1", SceneManager.GetActiveScene().name);
		Assert.True(Active("Canvas"));
	}

	[Fact]
	public void VrModeToggleSwitchesViewerAndController()
	{
		// VR mode is the starting state; each toggle swaps VRPlayer and NormalPlayer.
		Assert.True(Get<switchVRMode>("VRModeToggle").VRMode);
		Run("toggle VRModeToggle");
		Assert.False(Get<switchVRMode>("VRModeToggle").VRMode);
		Assert.False(Get<GvrViewer>("GvrViewerMain").VRModeEnabled);
		Assert.False(Get<VRPlayer>("Player").enabled);
		Assert.True(Get<NormalPlayer>("Player").enabled);
		Assert.False(Active("BTControlToggle"));
		Run("toggle VRModeToggle");
		Assert.True(Get<GvrViewer>("GvrViewerMain").VRModeEnabled);
		Assert.True(Get<VRPlayer>("Player").enabled);
		Assert.False(Get<NormalPlayer>("Player").enabled);
		Assert.True(Active("BTControlToggle"));
	}

	[Fact]
	public void LeavingVrClearsControllerControl()
	{
		// Leaving VR mode must also clear controller control, both on the toggle and on VRPlayer.
		Run("toggle BTControlToggle", "toggle VRModeToggle");
		Assert.False(Get<Toggle>("BTControlToggle").isOn);
		Assert.False(Get<VRPlayer>("Player").BTControl);
	}

	[Fact]
	public void ControllerToggleSetsControllerControl()
	{
		Run("toggle BTControlToggle");
		Assert.True(Get<VRPlayer>("Player").BTControl);
		Run("toggle BTControlToggle");
		Assert.False(Get<VRPlayer>("Player").BTControl);
	}

	[Fact]
	public void PlayInVrModeStartsGazeAndHeadTracking()
	{
		// In VR mode Play shows the level ad and turns on gaze input, head tracking and VR.
		Assert.Contains("interstitial-level1 shown", Log("send PlayButton Play"));
		Assert.True(Active("Player"));
		Assert.False(Active("MenuCam"));
		Assert.True(Get<GvrPointerInputModule>("EventSystem").enabled);
		Assert.True(Get<cam>("Camera").TrackRotation);
		Assert.True(VRSettings.enabled);
		Assert.True(Active("VRInfo"));
		Assert.True(Active("Walker"));
		Assert.False(Active("UI"));
		Assert.False(Active("Canvas"));
	}

	[Fact]
	public void PlayWithControllerLeavesWalkMarkerOff()
	{
		// With controller control, Play leaves the Walker gaze marker off.
		Run("toggle BTControlToggle", "send PlayButton Play");
		Assert.False(Active("Walker"));
		Assert.True(Active("VRInfo"));
	}

	[Fact]
	public void PlayInFlatModeShowsJoysticks()
	{
		Run("toggle VRModeToggle", "send PlayButton Play");
		Assert.True(Active("UI"));
		Assert.True(Active("Info"));
		Assert.False(Active("Reticle"));
		Assert.False(Active("GvrViewerMain"));
		Assert.False(Active("VRInfo"));
		Assert.False(Get<GvrPointerInputModule>("EventSystem").enabled);
		Assert.False(Active("Canvas"));
	}

	[Fact]
	public void InfoButtonFlipsItsPanel()
	{
		Run("send InfoButton Do");
		Assert.True(Active("InfoPanel"));
		Run("send InfoButton Do");
		Assert.False(Active("InfoPanel"));
	}

	[Fact]
	public void ResumingShowsTheLoadedInterstitial()
	{
		Assert.True(admob.Admob.Instance().isInterstitialReady());
		// Pausing shows nothing; resuming shows the ad loaded at start, leaving none ready.
		Assert.Equal("", Log("pause"));
		Assert.Contains("interstitial interstitial-level1 shown (testing True, gender MALE)", Log("resume"));
		Assert.False(admob.Admob.Instance().isInterstitialReady());
	}

	[Fact]
	public void AnInterstitialNotReadyIsLoadedInstead()
	{
		// The pause and resume use up the ad, so Play must load a new one rather than show one.
		Run("pause", "resume");
		Assert.DoesNotContain("shown", Log("send PlayButton Play"));
		Assert.True(admob.Admob.Instance().isInterstitialReady());
	}
}
