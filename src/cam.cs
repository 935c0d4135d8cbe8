using UnityEngine;

public class cam : MonoBehaviour {
	public bool TrackRotation;
	public float speed;
	public float maxdegree;

	// Use this for initialization
	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	// Update is called AFTER everything else
	// Camera is following the head motion
	void LateUpdate() {
		// Controlled by Google Cardboard
		if (TrackRotation) {
			Quaternion camRotate = GvrViewer.Instance.HeadPose.Orientation;
			// The yaw is kept from the current rotation, so it stays where Head and VRPlayer leave
			// it while the head pose drives pitch and roll.
			transform.rotation = Quaternion.Euler(camRotate.eulerAngles.x, transform.rotation.eulerAngles.y, camRotate.eulerAngles.z);
		}

		// Controlled by BT-Controller/Device Movement
		if (!TrackRotation) {
			Vector3 vec = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal2"), 
							      CnControls.CnInputManager.GetAxis("Vertical2"), 0);
			// The vertical axis is negated, so pushing up tilts the view up.
			transform.Rotate (new Vector3(-vec.y, 0.0f, 0.0f) * speed * Time.deltaTime, Space.Self);        
		}
	}
}
