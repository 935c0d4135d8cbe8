/*
 * Once the reticle fills during a gaze, locks the door's crowbar mover, starts GameManagement's
 * Stage3 and hides the TV.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tv : MonoBehaviour {

	public GameObject reticle;
	public GameObject goDoor;
	public GameObject goGameManagement;

	private bool aimed;
	private bool status;
	private bool newrun;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (aimed) {
			if (reticle.GetComponent<Reticle> ().ren.material.color.a >= 1 && newrun) {
				StartCoroutine (Turnon ());
				newrun = false;
			}
		}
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
		// Leaving keeps newrun set; Activaterecticle sets it again anyway, and Update also needs
		// aimed, so each gaze fires at most once.
		newrun = true;
	}
		
    IEnumerator Turnon()
    {
		goDoor.GetComponentInChildren<doormove2_crowbar>().locked = true;
        GameManagement gameManagement = goGameManagement.GetComponent<GameManagement> ();
        // Started on GameManagement rather than here, since coroutines on this object stop when it
        // is deactivated on the next line.
        gameManagement.StartCoroutine(gameManagement.Stage3 ());
		//Deactivate this object in the scene
        gameObject.SetActive(false);
        yield return null;
    }
}
