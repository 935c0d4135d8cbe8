/*
 * Toggles goLight when the reticle fills during a gaze, playing the sound each time, at most once
 * per gaze.
 */
using UnityEngine;

public class smalllamp : MonoBehaviour {

	public GameObject goLight;
	public GameObject reticle;
	public bool beginningState;

	private bool aimed;
	private bool status;
	private bool newrun;
	public AudioSource audio;

	// Use this for initialization
	void Start () {
		if (beginningState) {
			goLight.SetActive (true);
			status = true;
		} else {
			// status stays false here, so the first completed gaze turns the light on.
			goLight.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
		// Progress Reticle
		if (aimed) {
			if (reticle.GetComponent<Reticle> ().ren.material.color.a >= 1 && newrun && !status) {
				TurnOn ();
				// Clearing newrun stops the next check, which now sees status true, from undoing
				// this toggle.
				newrun = false;
			}
		}
		if (aimed) {
			if (reticle.GetComponent<Reticle> ().ren.material.color.a >= 1 && newrun && status) {
				TurnOff ();
				newrun = false;
			}
		}
	}

	// Action Function
	public void TurnOn(){
		goLight.SetActive (true);
		status = true;
		// Unlike lightswitch, the sound restarts on every toggle.
		audio.Play ();
	}
	public void TurnOff(){
		goLight.SetActive(false);
		status = false;
		audio.Play ();
	}

	// Reticle functions
	public void Activaterecticle(){
		newrun = true; 
		reticle.GetComponent<Reticle> ().reticle = true;
		aimed = true;
	}
	public void Deactivatereticle(){
		reticle.GetComponent<Reticle> ().reticle = false;
		aimed = false; 
		newrun = false;
	}
}
