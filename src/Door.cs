using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on a door's hinge: swings the door open when it is shut and shut when it is open.
/// </summary>
public class Door : MonoBehaviour {
	public float openAngle;
	public float speed;

	private bool open;
	private float angle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Turns the hinge about its Y axis over several frames; a later call takes over the swing
	public IEnumerator Open() {
		open = !open;
		bool opening = open;
		float target = open ? openAngle : 0f;
		while (open == opening && angle != target) {
			float next = Mathf.MoveTowards(angle, target, speed * Time.deltaTime);
			transform.Rotate(0f, next - angle, 0f);
			angle = next;
			yield return null;
		}
	}
}
