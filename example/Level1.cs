/*
 * Builds Level1 into the host's name table in two passes. Every object is first created with its
 * parent, local position and active flag, and only then are components added and their public
 * fields pointed at objects fetched by name. Add and O both work on the static named field, so
 * Build sets it before anything else, and a parent must be added before its children. Awake and
 * Start of the scripts added here run later in the frame loop, not during Build.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Level1 as the host builds it when the engine loads it: the menu, the Player and the house, with
// blank art. Speeds, distances and angles are plain picks.
public static class Level1
{
	static Dictionary<string, GameObject> named;

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent: Lever1
	/// sits at Lightswitch1's (-3, 3.5, 6). A repeated name replaces the table entry, and a parent
	/// not yet added throws KeyNotFoundException.
	/// </summary>
	static GameObject Add(string name, string parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = named[parent].transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return named[name] = o;
	}

	static GameObject O(string name) => named[name];

	/// <summary>
	/// Each call adds another source, so a handle given four sounds carries four separate
	/// AudioSources.
	/// </summary>
	static AudioSource Sound(GameObject o) => o.AddComponent<AudioSource>();

	public static void Build(Dictionary<string, GameObject> objects)
	{
		named = objects;

		// The objects first, so that the scripts can point at any of them
		Add("MenuCam");
		Add("Canvas");
		Add("PlayButton", "Canvas");
		Add("VRModeToggle", "Canvas");
		Add("BTControlToggle", "Canvas");
		Add("InfoButton", "Canvas");
		// Starts hidden; the Enable script on InfoButton is handed this panel below.
		Add("InfoPanel", "Canvas", active: false);
		Add("Fade", "Canvas");
		Add("EventSystem");
		Add("Admob");
		Add("Intro");

		// The Player's camera ends up at (0, 3.2, 0), level with FlashlightGround at (0, 3.2, 2).
		// The stub's Raycast hits an object whose position a ray passes within half a unit of, so
		// a ray straight ahead from the start finds it.
		Add("Player", null, 0, 3.2f, 0);
		Add("Head", "Player");
		// The tag lets Camera.main return this camera once it is active and enabled; MenuCam is
		// untagged.
		Add("Camera", "Head").tag = "MainCamera";
		Add("Reticle", "Camera");
		Add("GvrViewerMain", "Camera");
		// An object added with active false stays out of the frame loop, Find and Raycast, and so
		// do its children, until something activates it.
		Add("UI", active: false);
		Add("Info", active: false);
		Add("VRInfo", active: false);
		Add("Walker", null, 0, 0.1f, 3, false);
		Add("Flashlight", active: false);

		Add("GameManagement");
		Add("Objects");
		for (int i = 1; i <= 4; i++) {
			// x = 2i − 5 spreads the four sets over -3, -1, 1 and 3. Each switch is at z 6, and
			// its light and lamp are at z 3, higher up.
			Add("Lightswitch" + i, "Objects", 2 * i - 5, 3.5f, 6);
			Add("Lever" + i, "Lightswitch" + i);
			Add("Light" + i, "Objects", 2 * i - 5, 6, 3);
			Add("Lamp" + i, "Objects", 2 * i - 5, 6.5f, 3);
		}
		Add("SmallLamp", "Objects", -3, 2, -2);
		Add("SmallLampLight", "Objects", -3, 2.5f, -2);
		Add("FlashlightGround", "Objects", 0, 3.2f, 2).tag = "Object";
		Add("Key", "Objects", 2, 1, 2, false);
		Add("HeldKey", "Objects", active: false);
		Add("HeldCrowbar", "Objects", active: false);
		Add("KeyDoor", "Objects", 4, 3.2f, -0.5f);
		Add("KeyDoorHandle", "KeyDoor", 0, 0, 0.5f).tag = "Object";
		Add("Table2", "Objects", 5, 0, 5);
		Add("TV", "Objects", 0, 3.2f, -4);
		Add("CrowbarDoor", "Objects", -4, 3.2f, -0.5f);
		Add("CrowbarDoorHandle", "CrowbarDoor", 0, 0, 0.5f).tag = "Object";
		Add("Crowbar", "Objects", -2, 1, -6);

		Add("ZombieDoor", null, 47.2f, 3.2f, 20);
		Add("WhiteRoom", null, 0, 0, 40, false);
		// WhiteRoom is at z 40, so its children land at world z 40 (WhiteRoom1Trigger), 35
		// (BackWall) and 70 (WhiteRoom2Trigger and RedLight). Being under an inactive root, none
		// of them runs or can be hit until WhiteRoom is active.
		Add("WhiteRoom1Trigger", "WhiteRoom", 0, 3.2f, 0);
		Add("BackWall", "WhiteRoom", 0, 3.2f, -5, false);
		Add("WhiteRoom2Trigger", "WhiteRoom", 0, 3.2f, 30);
		Add("RedLight", "WhiteRoom", 0, 6, 30);
		Add("Collision3", null, 0, 3.2f, -10);
		Add("Zombie", null, 47.2f, 3.2f, 30, false);
		Add("ZombieLight", "Zombie", 0, 3, 0);
		Add("ZombieCollision", null, 47.2f, 3.2f, 22, false);

		// The menu
		O("MenuCam").AddComponent<Camera>();
		play play = O("PlayButton").AddComponent<play>();
		play.goPlayer = O("Player");
		play.goAdmob = O("Admob");
		play.goMenuCam = O("MenuCam");
		play.goCanvas = O("Canvas");
		play.goEventSystem = O("EventSystem");
		play.goVRModeToggle = O("VRModeToggle");
		play.goUI = O("UI");
		play.goReticle = O("Reticle");
		play.goViewer = O("GvrViewerMain");
		play.goInfo = O("Info");
		play.goVRInfo = O("VRInfo");
		play.goWalker = O("Walker");

		Toggle vrToggle = O("VRModeToggle").AddComponent<Toggle>();
		// Set before the listener below is added, so building the toggle calls no UpdateVrMode.
		// The setter raises onValueChanged only when the value changes.
		vrToggle.isOn = true;
		switchVRMode vrMode = O("VRModeToggle").AddComponent<switchVRMode>();
		vrMode.goGvrViewer = O("GvrViewerMain");
		vrMode.goPlayer = O("Player");
		vrMode.goBTControl = O("BTControlToggle");
		// The host's toggle command flips isOn, and this listener then calls UpdateVrMode; the
		// bool passed in is ignored.
		vrToggle.onValueChanged.AddListener(on => vrMode.UpdateVrMode());

		// This toggle keeps the default false, so the first toggle command on it turns it on and
		// calls updateSettings.
		Toggle btToggle = O("BTControlToggle").AddComponent<Toggle>();
		switchBTControl btControl = O("BTControlToggle").AddComponent<switchBTControl>();
		btControl.goPlayer = O("Player");
		btToggle.onValueChanged.AddListener(on => btControl.updateSettings());

		O("InfoButton").AddComponent<Enable>().goObject = O("InfoPanel");
		O("Fade").AddComponent<CanvasRenderer>();
		O("Fade").AddComponent<fadein>().speed = 1;
		O("EventSystem").AddComponent<GvrPointerInputModule>().enabled = false;
		admobservice admob = O("Admob").AddComponent<admobservice>();
		// The Admob stub reports an interstitial ready only after initAdmob received a non-empty
		// interstitial id.
		admob.bannerId = "banner-level1";
		admob.interstitialId = "interstitial-level1";
		admob.testMode = true;
		O("Intro").AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		O("Intro").AddComponent<intro>().speed = 1;

		// The Player
		GameObject player = O("Player");
		// The collider is what the host's enter command passes to triggers. The Rigidbody makes
		// the stub's frame loop move the Player by velocity times deltaTime each frame.
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<Rigidbody>();
		Sound(player);
		VRPlayer vrPlayer = player.AddComponent<VRPlayer>();
		vrPlayer.speed = 3;
		vrPlayer.walkSpeed = 3;
		NormalPlayer normalPlayer = player.AddComponent<NormalPlayer>();
		normalPlayer.walkSpeed = 3;
		// Starts disabled, so the stub's frame loop gives it neither Start nor Update until it is
		// enabled. Its Start, which looks up the Head, then runs on the next frame.
		normalPlayer.enabled = false;
		O("Head").AddComponent<Head>().speed = 90;
		O("Camera").AddComponent<Camera>();
		O("Camera").AddComponent<cam>().speed = 90;
		O("Camera").AddComponent<TouchDetection>();
		O("Reticle").AddComponent<Renderer>();
		Reticle reticle = O("Reticle").AddComponent<Reticle>();
		reticle.maxalpha = 1;
		reticle.speed = 0.05f;
		// The viewer's Awake makes it GvrViewer.Instance. Until a frame has run that Awake, a head
		// command would create a separate GvrViewerMain instead.
		O("GvrViewerMain").AddComponent<GvrViewer>();
		O("Walker").AddComponent<Renderer>();
		O("Walker").AddComponent<CapsuleCollider>();
		walk walk = O("Walker").AddComponent<walk>();
		walk.goReticle = O("Reticle");
		walk.goPlayer = player;
		O("Flashlight").AddComponent<Light>();
		flashlight flashlight = O("Flashlight").AddComponent<flashlight>();
		flashlight.goPlayer = player;
		flashlight.rotateSpeed = 5;

		// The game's stages
		AudioSource heartbeat = Sound(O("GameManagement"));
		// A looping source counts as playing in the stub until Stop is called.
		heartbeat.loop = true;
		GameManagement management = O("GameManagement").AddComponent<GameManagement>();
		management.goLightswitch1 = O("Lightswitch1");
		management.goLightswitch2 = O("Lightswitch2");
		management.goLightswitch3 = O("Lightswitch3");
		management.goLightswitch4 = O("Lightswitch4");
		management.goTable2 = O("Table2");
		management.goDoor = O("ZombieDoor");
		management.goWhiteRoom = O("WhiteRoom");
		management.goZombie = O("Zombie");
		management.goZombieCollision = O("ZombieCollision");
		management.goPlayer = player;
		management.goWalker = O("Walker");
		management.goFlashlight = O("Flashlight");
		management.goObjects = O("Objects");
		management.heartbeatSlow = heartbeat;
		management.maxFramerate = 60;
		management.SetFramerate = true;
		GameObject gm = O("GameManagement");

		// Lights
		for (int i = 1; i <= 4; i++) {
			lightswitch lightswitch = O("Lightswitch" + i).AddComponent<lightswitch>();
			lightswitch.sound = Sound(O("Lightswitch" + i));
			lightswitch.goLight = O("Light" + i);
			lightswitch.goModel1 = O("Lamp" + i);
			lightswitch.reticle = O("Reticle");
			// Only the first of the four switches begins on.
			lightswitch.beginningState = i == 1;
			O("Lever" + i).AddComponent<lightsw>();
			O("Light" + i).AddComponent<Light>();
			O("Lamp" + i).AddComponent<Renderer>().material.SetColor("_EmissionColor", Color.white);
		}
		smalllamp smalllamp = O("SmallLamp").AddComponent<smalllamp>();
		smalllamp.audio = Sound(O("SmallLamp"));
		smalllamp.goLight = O("SmallLampLight");
		smalllamp.reticle = O("Reticle");
		smalllamp.beginningState = true;
		O("SmallLampLight").AddComponent<Light>();

		// Pickups
		O("FlashlightGround").AddComponent<CapsuleCollider>();
		flashlight_ground flashlightGround = O("FlashlightGround").AddComponent<flashlight_ground>();
		flashlightGround.takeaudio = Sound(O("FlashlightGround"));
		flashlightGround.goActivate1 = O("Flashlight");
		flashlightGround.goActivate2 = O("Key");
		flashlightGround.reticle = O("Reticle");
		key key = O("Key").AddComponent<key>();
		key.takeaudio = Sound(O("Key"));
		key.goActivate1 = O("HeldKey");
		key.goGameManagement = gm;
		key.reticle = O("Reticle");
		crowbar crowbar = O("Crowbar").AddComponent<crowbar>();
		crowbar.takeaudio = Sound(O("Crowbar"));
		crowbar.goActivate1 = O("HeldCrowbar");
		crowbar.goGameManagement = gm;
		crowbar.reticle = O("Reticle");
		tv tv = O("TV").AddComponent<tv>();
		tv.goDoor = O("CrowbarDoor");
		tv.goGameManagement = gm;
		tv.reticle = O("Reticle");

		// Doors
		foreach (string door in new[] { "KeyDoor", "CrowbarDoor", "ZombieDoor" }) {
			Door hinge = O(door).AddComponent<Door>();
			hinge.openAngle = 90;
			// At speed 180 a door turns 3 degrees a frame at 60 fps, so the 90 degree swing in
			// Door.Open takes 30 frames, half a second.
			hinge.speed = 180;
		}
		GameObject handle = O("KeyDoorHandle");
		handle.AddComponent<CapsuleCollider>();
		doormove doormove = handle.AddComponent<doormove>();
		doormove.openDoor = Sound(handle);
		doormove.closeDoor = Sound(handle);
		doormove.lockedDoor = Sound(handle);
		doormove.unlockDoor = Sound(handle);
		doormove.goKey = O("HeldKey");
		doormove.goGameManagement = gm;
		doormove.reticle = O("Reticle");
		doormove.atStage = 2;
		doormove.locked = true;
		handle = O("CrowbarDoorHandle");
		handle.AddComponent<CapsuleCollider>();
		doormove2_crowbar crowbarDoor = handle.AddComponent<doormove2_crowbar>();
		crowbarDoor.openDoor = Sound(handle);
		crowbarDoor.closeDoor = Sound(handle);
		crowbarDoor.lockedDoor = Sound(handle);
		crowbarDoor.unlockDoor = Sound(handle);
		crowbarDoor.goPlayer = player;
		crowbarDoor.goDoor = O("CrowbarDoor");
		crowbarDoor.goKey = O("HeldKey");
		crowbarDoor.goCrowbar = O("HeldCrowbar");
		crowbarDoor.goGameManagement = gm;
		crowbarDoor.reticle = O("Reticle");
		crowbarDoor.atStage = 3;
		crowbarDoor.atStage2 = 4;

		// The white room, the zombie and the ending
		O("WhiteRoom1Trigger").AddComponent<CapsuleCollider>();
		WhiteRoom_1 whiteRoom1 = O("WhiteRoom1Trigger").AddComponent<WhiteRoom_1>();
		whiteRoom1.atStage = 4;
		whiteRoom1.goPlayer = player;
		whiteRoom1.goBackWall = O("BackWall");
		whiteRoom1.goGameManagement = gm;
		O("WhiteRoom2Trigger").AddComponent<CapsuleCollider>();
		WhiteRoom_2 whiteRoom2 = O("WhiteRoom2Trigger").AddComponent<WhiteRoom_2>();
		whiteRoom2.goLight = O("RedLight");
		whiteRoom2.goFlashlight = O("Flashlight");
		O("RedLight").AddComponent<Light>();
		// This script and the zombie light's lightend start disabled and get no Start or Update
		// until enabled.
		O("RedLight").AddComponent<light_red>().enabled = false;
		O("Collision3").AddComponent<CapsuleCollider>();
		Collision_3 collision3 = O("Collision3").AddComponent<Collision_3>();
		collision3.audio = Sound(O("Collision3"));
		collision3.goLight = O("RedLight");
		collision3.goPlayer = player;
		collision3.goGameManagement = gm;
		collision3.goWhiteRoom1 = O("WhiteRoom");
		collision3.goWalker = O("Walker");
		zombie zombie = O("Zombie").AddComponent<zombie>();
		zombie.zombie_1 = Sound(O("Zombie"));
		zombie.zombie_2 = Sound(O("Zombie"));
		zombie.goPlayer = player;
		zombie.goGameManagement = gm;
		O("ZombieLight").AddComponent<Light>();
		O("ZombieLight").AddComponent<lightend>().enabled = false;
		O("ZombieCollision").AddComponent<CapsuleCollider>();
		O("ZombieCollision").AddComponent<zombiecollider>().goZombie = O("Zombie");
	}
}
