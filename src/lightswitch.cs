/*
 * Toggles a light and the emission of up to three models once gaze has filled the reticle, turning
 * a child lightsw by 90 degrees each time. Awake saves the lit emission color, Start applies the
 * starting state, and Update fires TurnOn or TurnOff at most once per gaze, armed by
 * Activaterecticle and cleared by Deactivatereticle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class lightswitch : MonoBehaviour {

	public GameObject goLight;
	public GameObject goModel1;
	public GameObject goModel2;
	public GameObject goModel3;
	public GameObject reticle;
	public AudioSource sound;
	public bool beginningState;

	private Color emission;
	private bool aimed;
	private bool status;
	private bool newrun;

	void Awake(){
		// Awake runs before Start, so the lit color is saved before an off start blackens the
		// material; TurnOn puts this one color back on all three models.
		if (goModel1 != null) emission = goModel1.GetComponent<Renderer>().material.GetColor("_EmissionColor");
	}

	// Use this for initialization
	void Start () {
		if (beginningState) {
			GetComponentInChildren<lightsw> ().transform.Rotate(new Vector3(45f,.0f,.0f));
			goLight.SetActive (true);
			status = true;
		} else {
			// Starting off sets the switch to -45 degrees; TurnOn then adds 90 to reach +45, the
			// same pose as an on start.
			GetComponentInChildren<lightsw> ().transform.Rotate(new Vector3(-45f,.0f,.0f));
			// A switch that starts off starts dark, with its models unlit.
			goLight.SetActive(false);
			if (goModel1 != null) goModel1.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);
			if (goModel2 != null) goModel2.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);
			if (goModel3 != null) goModel3.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// action von Außen
		if (status != goLight.activeSelf) {
			// Mirrors the light's real state, so if other code switches the light, the next gaze
			// toggles in the right direction.
			status = goLight.activeSelf;
		}

		// Progress Reticle
		if (aimed) {
			if (reticle.GetComponent<Reticle> ().ren.material.color.a >= 1 && newrun && !status) {
				TurnOn ();
				// Clearing newrun right after TurnOn, which has set status true, stops the next
				// check from turning the light straight back off in the same frame.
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
        GetComponentInChildren<lightsw>().transform.Rotate(new Vector3(90f, .0f, .0f));
        goLight.SetActive (true);
		if (goModel1 != null) goModel1.GetComponent<Renderer>().material.SetColor("_EmissionColor", emission);
		if (goModel2 != null) goModel2.GetComponent<Renderer>().material.SetColor("_EmissionColor", emission);
		if (goModel3 != null) goModel3.GetComponent<Renderer>().material.SetColor("_EmissionColor", emission);
		// A click that is still playing is not restarted.
		if (!sound.isPlaying) sound.Play();
		status = true;

	}
	public void TurnOff(){
		GetComponentInChildren<lightsw> ().transform.Rotate(new Vector3(-90f,.0f,.0f));
		goLight.SetActive(false);
		if (goModel1 != null) goModel1.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);
		if (goModel2 != null) goModel2.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);
		if (goModel3 != null) goModel3.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);
		if (!sound.isPlaying) sound.Play();
		status = false;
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
