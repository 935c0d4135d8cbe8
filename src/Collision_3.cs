/*
 * When an object named "Player" enters this trigger, a timed sequence runs: the light goes off and
 * sound plays, and the walker's collider stays disabled for ten seconds. Then the player is moved,
 * stage 5 starts in GameManagement, and this trigger object is removed.
 */
using UnityEngine;
using System.Collections;

public class Collision_3 : MonoBehaviour {
	public GameObject goLight;
	public AudioSource audio;
	public GameObject goPlayer;
	public GameObject goGameManagement;
	public GameObject goWhiteRoom1;
	public GameObject goWalker;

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
		goLight.SetActive(false);
		goWalker.GetComponent<CapsuleCollider>().enabled = false;
		audio.Play();
		goWhiteRoom1.SetActive(false);
		yield return new WaitForSeconds(10f);
		goPlayer.transform.position = new Vector3 (47.2f, 3.2f, 16.9f);
		goWalker.GetComponent<CapsuleCollider>().enabled = true;
		StartCoroutine(goGameManagement.GetComponent<GameManagement>().Stage5());
		// Removing the trigger object stops this sequence from starting again on a later entry.
		Destroy(gameObject);
		yield return null;
	}
}
