using UnityEngine;

public class flashlight : MonoBehaviour {
	public float rotateSpeed;
	public Quaternion camrot;
	public GameObject goPlayer;

	// Use this for initialization
	void Start () {
	
	}
	

	// Update is called once per frame
	// Flashlight is following player position
	void Update () {
		// The flashlight follows the player's position every frame but is not a child of the
		// player.
		transform.position = goPlayer.transform.position;

		// Rotation lags a little bit
		transform.rotation = Quaternion.Lerp(transform.localRotation, goPlayer.GetComponentInChildren<cam>().transform.rotation, Time.deltaTime * rotateSpeed);
	}
}
