using UnityEngine;

public class light_red : MonoBehaviour {
	public Light lt;
	
	// Use this for initialization
	void Start () {
		lt = GetComponent<Light>();
	}
	
	// Update is called once per frame
	// Fades out the green and blue parts of the light
	void Update () {
		// Each second a quarter of cyan is taken away, so green and blue reach zero in about 4
		// seconds while red stays.
		lt.color -= Color.cyan/4 * Time.deltaTime;
	}
}
