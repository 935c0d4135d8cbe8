using UnityEngine;

public class Head : MonoBehaviour {
	public bool TrackRotation;
	public bool wall;
	public float speed;
	public float maxdegree;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotation is controlled through Google Cardboard
		// Rotates towards north/south
		if (TrackRotation) {
			// Only the yaw part of the head pose is kept here; camera pitch is handled by cam.
			Quaternion headRotate = GvrViewer.Instance.HeadPose.Orientation;
			// Zeroing x and z without normalising leaves a quaternion whose length is not one;
			// Unity normalises it on assignment.
			headRotate.x = 0f;
			headRotate.z = 0f;
			transform.rotation = headRotate;
		}
		
		// Rotation is controlled by BT-Controller and Device Movement
		// Rotates towards east/west
		if (!TrackRotation) {
				Vector3 vec = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal2"), 
							      CnControls.CnInputManager.GetAxis("Vertical2"), 0);

				// The controller's horizontal axis turns the head around Y, scaled by speed per
				// second; the vertical axis is left to cam.
				transform.Rotate (new Vector3(0.0f, vec.x, 0.0f) * speed * Time.deltaTime, Space.Self);        
		}
	}
}
