using UnityEngine;

public class VRPlayer : MonoBehaviour {
	public bool walk;
	public float speed;
	private float yOffset;
	public float walkSpeed;
	public bool BTControl;
	private GvrViewer head;

	// Use this for initialization
	void Start () {
		head = GvrViewer.Instance;
		// The starting height is recorded and held for the rest of the game.
		yOffset = transform.position.y;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Controls player with BT-Controller
		if (BTControl) {
			Vector3 vec = new Vector3(CnControls.CnInputManager.GetAxis("BTHorizontal"), 
				CnControls.CnInputManager.GetAxis("BTVertical"), 0);
			// Velocity is per second, so walkSpeed is the speed whatever the frame rate.
			GetComponent<Rigidbody>().velocity = ((transform.forward * vec.y) + (transform.right * vec.x)) * walkSpeed;
			
			// Footsteps while either axis is off zero
			if (vec.x != 0 || vec.y != 0) {
				if (!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
			}
			else GetComponent<AudioSource>().Stop();
		}
		
		
		// Controls player with Google Cardboard Button
		if (!BTControl) {
			// The Head's wall flag blocks gaze walking; the controller path ignores it.
			if (walk && !GetComponentInChildren<Head>().wall) {
				Vector3 value = new Vector3(head.transform.forward.x, 0, head.transform.forward.z).normalized * speed * Time.deltaTime;
				// The inverse of the body's yaw turns the world-space head direction into local
				// space, because Translate moves in Self space.
				Quaternion rotate = Quaternion.Euler(new Vector3(0, -transform.rotation.eulerAngles.y, 0));
				transform.Translate( rotate * value);

				if (!GetComponent<AudioSource>().isPlaying) GetComponent<AudioSource>().Play();
			}
			else GetComponent<AudioSource>().Stop();
		}
		
		// Yposition of player is fixed
		transform.position = new Vector3(transform.position.x, yOffset, transform.position.z);

		// Rotates player towards north/south
		Quaternion qua = GvrViewer.Instance.HeadPose.Orientation;
		qua.x = 0;
		qua.z = 0;
		// Body yaw follows the head pose in both control modes.
		transform.rotation = qua;
	}
}
