using UnityEngine;
using UnityEngine.VR;
using UnityEngine.EventSystems;

public class TouchDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first touch is raycast, once, in the frame it begins.
		if (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Began) {
			Vector2 touchPosition = Input.GetTouch(0).position;
			Ray touchRay = Camera.main.ScreenPointToRay(touchPosition);
			RaycastHit hit;
			if (Physics.Raycast(touchRay.origin, touchRay.direction, out hit)) {
				// Only objects tagged "Object" get the Action message; the collider that was hit
				// must have a receiver.
				if (hit.transform.tag == "Object") {
					hit.collider.SendMessage ("Action");
				}
			}
		}
	}
}
