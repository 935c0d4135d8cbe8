/*
 * Keeps VRMode in step with a UI toggle and, when it changes, sets the viewer's VR mode and which
 * of the two player components is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchVRMode : MonoBehaviour {

	public GameObject goGvrViewer;
	public GameObject goPlayer;
	public GameObject goBTControl;
	public bool VRMode;

	// Use this for initialization
	void Start () {
		VRMode = GetComponent<Toggle> ().isOn;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    //Change VR-Mode Settings
	public void UpdateVrMode(){
		bool ison = GetComponent<Toggle> ().isOn;
		VRMode = ison;		
		goGvrViewer.GetComponent<GvrViewer> ().VRModeEnabled = ison;
		goPlayer.GetComponent<VRPlayer> ().enabled = ison;
		goPlayer.GetComponent<NormalPlayer> ().enabled = !ison;
		// Leaving VR unchecks the BT control toggle before hiding it, so it cannot stay on while
		// hidden.
		if (!ison && goBTControl.GetComponent<Toggle> ().isOn)
			goBTControl.GetComponent<Toggle> ().isOn = false;
		if (!ison) {
			goBTControl.SetActive (false);
            
		} else {
			goBTControl.SetActive (true);
		}
	}
}
