using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zombiecollider : MonoBehaviour {

	public GameObject goZombie;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other){
		// Matches by object name, so renaming the player object disables the scare.
		if (other.gameObject.name == "Player") {
			Debug.Log ("Collision!");
			// Each entry starts a new sequence, so re-entering the trigger can run the scare
			// again.
			StartCoroutine (Action ());
		}
	}

	IEnumerator Action(){
		StartCoroutine (goZombie.GetComponent<zombie> ().Action ());
		yield return null;
	}
}
