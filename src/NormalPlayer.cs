using UnityEngine;

public class NormalPlayer : MonoBehaviour {
	public float walkSpeed;

	private Head head;

	// Use this for initialization
	void Start () {
		head = GetComponentInChildren<Head>();
	}
	
	// Update is called once per frame
	// Controls player with the on-screen joysticks when VR mode is off
	void Update () {
		Vector3 vec = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), 
			CnControls.CnInputManager.GetAxis("Vertical"), 0);
		// Moves along the facing of the Head, which the joysticks turn
		GetComponent<Rigidbody>().velocity = ((head.transform.forward * vec.y) + (head.transform.right * vec.x)) * walkSpeed;

		// Footsteps while either axis is off zero
		if (vec.x != 0 || vec.y != 0) {
			if (!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
		}
		else GetComponent<AudioSource>().Stop();
	}
}
