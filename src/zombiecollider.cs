using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zombiecollider : MonoBehaviour {

	public GameObject goZombie;
	private bool triggered;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other){
		// Matches by object name, so renaming the player object disables the scare.
		if (other.gameObject.name == "Player" && !triggered) {
			Debug.Log ("Collision!");
			// The scare runs once; re-entering the trigger does not start it again.
			triggered = true;
			StartCoroutine (Action ());
		}
	}

	IEnumerator Action(){
		StartCoroutine (goZombie.GetComponent<zombie> ().Action ());
		yield return null;
	}
}
