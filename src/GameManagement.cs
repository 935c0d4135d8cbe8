using UnityEngine;
using System.Collections;

public class GameManagement : MonoBehaviour {
	public int stage;
	public GameObject goLightswitch1;
	public GameObject goLightswitch2;
	public GameObject goLightswitch3;
	public GameObject goLightswitch4;
	public GameObject goTable2;
	public GameObject goDoor;
	public GameObject goWhiteRoom;
	public GameObject goZombie;
	public GameObject goZombieCollision;
	public GameObject goPlayer;
	public GameObject goWalker;
	public GameObject goFlashlight;
	public GameObject goObjects;
	public AudioSource heartbeatSlow;
	public int maxFramerate;
	public bool SetFramerate;


	// Use this for initialization
	void Start () {
		// Set Framerate to define maximum FPS
		if (SetFramerate) Application.targetFrameRate = maxFramerate;
	}
	
	// Update is called once per frame
	// Allows Android Backbutton to reload the scene
	void Update () {
		// Only Android reads Back and Menu here; in the editor these keys do nothing.
		if (Application.platform == RuntimePlatform.Android) {
			// GetKeyDown is true only in the frame the key goes down, so a held key reloads once.
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
			{
				UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
				return;
			}
		}
	}

	/*
	 * 	stage 0 = intro
	 * 	stage 1 = lightswitch 1	off
	 * 	stage 2 = lightswitch 1&3 off, lightswitch 4 on, table moves, first heartbeat
	 * 	stage 3 = key
	 * 	stage 4 = crowbar, lightswitch 1&3&4 off, whiteroom appears
	 * 	stage 5 = zombie appears, zombie collision, door open
	 * 	end = player moved, objects hidden, scene reloads
	 */

	// Function to activate Stage 1
	public IEnumerator Stage1() {
		stage = 1;
		yield return null;
	}

	// Function to activate Stage 2
	public IEnumerator Stage2() {
		stage = 2;
		// These calls need a lightswitch component on each assigned object, or GetComponent
		// returns null and the call throws.
		goLightswitch1.GetComponent<lightswitch>().TurnOff();
		goLightswitch3.GetComponent<lightswitch>().TurnOff();
		goLightswitch4.GetComponent<lightswitch>().TurnOn();
		// The table is placed by local position, relative to its parent, then turned half a
		// circle.
		goTable2.transform.localPosition = new Vector3(-11.7f, -14.63f, -13.44f);
		// Rotate adds to the current rotation, so running this stage twice turns the table back to
		// where it was.
		goTable2.transform.Rotate(0f,180f,0f);
		heartbeatSlow.Play();
		yield return null;
	}

	// Function to activate Stage 3
	public IEnumerator Stage3() {
		stage = 3;
		yield return null;
	}

	// Function to activate Stage 4
	public IEnumerator Stage4() {
		stage = 4;
		// The white room is shown here; WhiteRoom_1 triggers inside it only act once it is active.
		goWhiteRoom.SetActive(true);
		goLightswitch1.GetComponent<lightswitch>().TurnOff();
		goLightswitch3.GetComponent<lightswitch>().TurnOff();
		goLightswitch4.GetComponent<lightswitch>().TurnOff();
		yield return null;
	}

	// Function to activate Stage 5
	public IEnumerator Stage5() {
		stage = 5;
		// The heartbeat started in Stage2 stops here.
		heartbeatSlow.Stop();
		goZombie.SetActive(true);
		goZombieCollision.SetActive(true);
		// Open is run through the Door component, which doormove also uses to close, so this call
		// depends on the door's current state.
		StartCoroutine(goDoor.GetComponent<Door>().Open());
		yield return null;
	}

	// Function to end the game
	public IEnumerator End() {
		// The player is moved to a fixed world position for the ending, and the play objects are
		// hidden.
		goPlayer.transform.position = new Vector3 (100.36f, 3.2f, 3.5f);
		goObjects.SetActive(false);
		goWalker.SetActive(false);
		goFlashlight.SetActive(false);
		// The 14 seconds give the ending time to play before the scene reloads and the game starts
		// again.
		yield return new WaitForSeconds(14f);
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		yield return null;
	}

}
