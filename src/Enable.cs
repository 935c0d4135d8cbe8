using UnityEngine;

public class Enable : MonoBehaviour {
	public GameObject goObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Function to Toggle enabling/disabling gameObject
	public void Do() {
		// Each call flips the current state, so two calls return the object to where it started.
		goObject.SetActive(!goObject.activeSelf);
	}

}
