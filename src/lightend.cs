using UnityEngine;

public class lightend : MonoBehaviour {
	private Light lt;

	// Use this for initialization
	void Start () {
		lt = GetComponent<Light>();
	}
	
	// Update is called once per frame
	// Fades out white light
	void Update () {
		// White drops by 1/1.8 per second, so the light goes dark in about 1.8 seconds.
		lt.color -= Color.white/1.8f * Time.deltaTime;
	}
}
