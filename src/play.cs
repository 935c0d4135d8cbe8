/*
 * Starts the game from the menu: shows an interstitial, swaps the menu camera for the player, then
 * sets up either VR gaze input or the on-screen UI, depending on the VRMode flag that switchVRMode
 * keeps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR;
using UnityEngine.EventSystems;

public class play : MonoBehaviour {

	public GameObject goPlayer;
	public GameObject goAdmob;
	public GameObject goMenuCam;
	public GameObject goCanvas;
	public GameObject goEventSystem;
	public GameObject goVRModeToggle;
	public GameObject goUI;
	public GameObject goReticle;
	public GameObject goViewer;
	public GameObject goInfo;
	public GameObject goVRInfo;
	public GameObject goWalker;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// Play Function
	public void Play(){
		StartCoroutine ("StartGame");
	}
	IEnumerator StartGame(){
		goAdmob.GetComponent<admobservice> ().showInterstitial ();
		goPlayer.SetActive (true);
		goMenuCam.SetActive (false);
		if (goVRModeToggle.GetComponent<switchVRMode> ().VRMode) {
			goEventSystem.GetComponent<GvrPointerInputModule> ().enabled = true;
			goPlayer.GetComponentInChildren<cam> ().TrackRotation = true;
			VRSettings.enabled = true;
			goVRInfo.SetActive (true);
			// The walker is shown only when VRPlayer.BTControl is false.
			if (!goPlayer.GetComponent<VRPlayer>().BTControl) {
				goWalker.SetActive (true);
			}
		} else {
			goUI.SetActive (true);
			goReticle.SetActive (false);
			goViewer.SetActive (false);
			goInfo.SetActive (true);
		}
		goCanvas.SetActive (false);
		// All the work happens in the first frame; the coroutine ends after this single yield.
		yield return null;
	}
}
