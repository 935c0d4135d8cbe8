using UnityEngine;
using System.Collections;

public class doormove : MonoBehaviour {
	public GameObject reticle;
	private GameObject goPlayer;
	public GameObject goKey;
	public GameObject goGameManagement;
	
	private bool aimed;
	private bool status;
	private int newrun;
	
	public int atStage;
	public bool locked;
	
	
	// Important for checking player for auto-closing door
	private float autoCloseDistance;
	private float x;
	private float y;
	private float z;
	
	private Reticle ret;
	
	public AudioSource openDoor;
	public AudioSource closeDoor;
	public AudioSource lockedDoor;
	public AudioSource unlockDoor;

	// Use this for initialization
	void Start () {
		goPlayer = GameObject.Find("Player");
		autoCloseDistance = 3;
		ret = reticle.GetComponent<Reticle>();
	}
	
	// Update is called once per frame
	// Detect if reticle is at full opacity + if player is looking at gameObject to perfom action
	void Update () {
		if (aimed) {
			// The action fires only when newrun is exactly 1, so each aim triggers it once;
			// Deactivatereticle sets it back to 0.
			if (reticle.GetComponent<Reticle>().ren.material.color.a >= 1 && newrun == 1) {
				StartCoroutine("Action");
				newrun++;
			}
		}
	}
	
	// Activate Reticle
	public void Activaterecticle (){
		newrun++;
		ret.activate();
		aimed = true;
	}
	// Deactivate Reticle
	public void Deactivatereticle (){
		ret.deactivate();
		aimed = false;
		newrun = 0;
	}

	// Does an action (open door, close door, unlock door)
	public IEnumerator Action () {
		
		if (locked == false) {
			// Not locked = Opens door, remembers player position
			StartCoroutine(GetComponentInParent<Door>().Open());
			
			if (status == false) openDoor.Play();
			else closeDoor.Play();
			status = !status;
			
			if (goPlayer == null) goPlayer = GameObject.Find("Player");
			// The player's distance from the door on each axis is stored as the baseline for
			// auto-closing.
			Vector3 posvalue = goPlayer.transform.position - GetComponentInParent<Transform>().position;
			x = Mathf.Abs(posvalue.x);
			y = Mathf.Abs(posvalue.y);
			z = Mathf.Abs(posvalue.z);
			
			StartCoroutine("CloseDoor");
		}
		else if (atStage == goGameManagement.GetComponent<GameManagement>().stage) {
			// Stage fits = Unlock door
			locked = false;
			// Unlocking only clears the lock and hides the key; a second aim is needed to open the
			// door.
			goKey.SetActive(false);
			unlockDoor.Play();
		}
		else {
			// Stage doesn't fit = No action
			lockedDoor.Play();
		}
		yield return null;
	}
	
	// Auto closing the door
	IEnumerator CloseDoor () {
		// This loop ends when the door is closed by another Action, because status is then false.
		while (status) {
			// Check distance of player
			Vector3 posvalue = goPlayer.transform.position - GetComponentInParent<Transform>().position;
			float newx = Mathf.Abs(posvalue.x);
			float newy = Mathf.Abs(posvalue.y);   
			float newz = Mathf.Abs(posvalue.z);
			
			// If distance is to high, close door
			if (newx - x > autoCloseDistance) {
				StartCoroutine(GetComponentInParent<Door>().Open());
				Debug.Log("AutoCloseDoor");
				closeDoor.Play();
				status = !status;
				yield break;
			}
			
			if (newy - y > autoCloseDistance) {
				StartCoroutine(GetComponentInParent<Door>().Open());
				Debug.Log("AutoCloseDoor");
				closeDoor.Play();
				status = !status;
				yield break;
			}
			
			if (newz - z > autoCloseDistance) {
				StartCoroutine(GetComponentInParent<Door>().Open());
				Debug.Log("AutoCloseDoor");
				closeDoor.Play();
				status = !status;
				yield break;
			}
			yield return null;
		}
		yield return null;
	}	
}
