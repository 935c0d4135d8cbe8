using UnityEngine;
using System.Collections;

public class doormove2_crowbar : MonoBehaviour {
	public GameObject reticle;
	public GameObject goPlayer;
	public GameObject goDoor;
	public GameObject goKey;
	public GameObject goCrowbar;
	public GameObject goGameManagement;
	private bool aimed;
	private bool status;
	private bool newrun;
	public int atStage;
	public int atStage2;
	public bool locked;
	
	// Important for checking player for auto-closing door
	private float autoCloseDistance;
	private float x;
	private float y;
	private float z;
	
	// Audio for opening and closing door
	public AudioSource openDoor;
	public AudioSource closeDoor;
	public AudioSource lockedDoor;
	public AudioSource unlockDoor;

	// Use this for initialization
	void Start () {
		goPlayer = GameObject.Find("Player");
		autoCloseDistance = 3;
	}
	
	// Update is called once per frame
	// Detect if reticle is at full opacity + if player is looking at gameObject to perfom action
	void Update () {
		if (aimed) {
			if (reticle.GetComponent<Reticle>().ren.material.color.a >= 1 && newrun) {
				StartCoroutine(Turnon());
				newrun = false;
			}
		}
	}
	
	// Activate Reticle
	public void Activaterecticle (){
		newrun = true;
		reticle.GetComponent<Reticle>().reticle = true;
		aimed = true;
	}
	// Deactivate Reticle
	public void Deactivatereticle (){
		reticle.GetComponent<Reticle>().reticle = false;
		aimed = false;
		// newrun goes back to true here, so looking away and back can fire again.
		newrun = true;
	}

	// Does an action (open door, close door, unlock door)
	IEnumerator Turnon () {
		if (locked == false) {
			// Not locked = Opens door, remembers player position
			StartCoroutine(GetComponentInParent<Door>().Open());
			
			if (status == false) openDoor.Play();
			else closeDoor.Play();
			status = !status;
			
			// Distances are measured from goDoor, but the door is toggled through the parent's
			// Door component.
			Vector3 posvalue = goPlayer.transform.position - goDoor.transform.position;
			x = Mathf.Abs(posvalue.x);
			y = Mathf.Abs(posvalue.y);
			z = Mathf.Abs(posvalue.z);
			
			StartCoroutine("CloseDoor");
		}
		
		else if (atStage == goGameManagement.GetComponent<GameManagement>().stage) {
			// Stage fits = Unlock door
			locked = false;
			goKey.SetActive(false);
			unlockDoor.Play();
			// A key unlock also opens the door and sets status, but no CloseDoor loop is started,
			// so this door stays open until it is used again.
			status = !status;
			
			// Remembers player position + Opens door
			Vector3 posvalue = goPlayer.transform.position - goDoor.transform.position;
			StartCoroutine(GetComponentInParent<Door>().Open());
			x = Mathf.Abs(posvalue.x);
			y = Mathf.Abs(posvalue.y);
			z = Mathf.Abs(posvalue.z);
		}
		
		else if (atStage2 == goGameManagement.GetComponent<GameManagement>().stage) {
			// Stage fits (crowbar) = Unlock door
			locked = false;
			// The crowbar unlock hides the held crowbar and opens the door with no auto-close.
			goCrowbar.SetActive(false);
			unlockDoor.Play();
			StartCoroutine(GetComponentInParent<Door>().Open());
			status = !status;
			
			// Remembers player position + Opens door
			Vector3 posvalue = goPlayer.transform.position - goDoor.transform.position;
			x = Mathf.Abs(posvalue.x);
			y = Mathf.Abs(posvalue.y);
			z = Mathf.Abs(posvalue.z);
		}
		
		else {
			// Stage doesn't fit
			lockedDoor.Play();
		}
		yield return null;
	}
	
	// Auto closing the door	
	IEnumerator CloseDoor () {
		while (status) {
			// Check distance of player
			Vector3 posvalue = goPlayer.transform.position - goDoor.transform.position;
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
