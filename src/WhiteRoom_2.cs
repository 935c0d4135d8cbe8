using UnityEngine;
using System.Collections;

public class WhiteRoom_2 : MonoBehaviour {
	public GameObject goLight;
	public GameObject goFlashlight;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Does Collision Actions
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "Player") {
			Debug.Log("Collision!");
			StartCoroutine(Action());
		}
	}
	
	// Coroutine with Collision Actions
	IEnumerator Action() {
		// Enabling light_red starts the red fade; the flashlight is taken away at the same moment.
		goLight.GetComponent<light_red>().enabled = true;
		goFlashlight.SetActive(false);
		// The trigger is removed, so this runs once.
		Destroy(gameObject);
		yield return null;
	}
}
