/*
 * Makes the VR player walk while gaze rests on this object: Walk sets VRPlayer.walk once the
 * reticle reports action, and looking away calls Stop.
 */
using UnityEngine;

public class walk : MonoBehaviour {

	public GameObject goReticle;
	public GameObject goPlayer;

	private Color color;
	private bool aimed;
	private bool status;
	private bool newrun;
	public float minalpha;
	public float maxalpha;
	public float speed;
	public bool active;

	private Renderer ren;
	private Reticle ret;
	private VRPlayer play;

	// Use this for initialization
	void Start () {
		ren = GetComponent<Renderer> ();
		color = ren.material.color;
		ret = goReticle.GetComponent<Reticle> ();
		// Activaterecticle uses ret, so Start must have run before the first gaze.
		this.play = goPlayer.GetComponent<VRPlayer> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (aimed && ret.action && newrun) {
			Walk ();
			newrun = false;
		}
	}

	// Reticle functions
	public void Activaterecticle(){
		newrun = true; 
		ret.activate ();
		aimed = true;
	}
	public void Deactivatereticle(){
		ret.deactivate();
		aimed = false; 
		// Walking ends as soon as gaze leaves, not on a second gaze.
		Stop ();
	}
	// Action Function
	public void Walk(){
		Debug.Log ("walk");
		this.play.walk = true;
	}
	public void Stop(){
		Debug.Log ("stop");
		this.play.walk = false;
	}
}
