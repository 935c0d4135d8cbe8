using UnityEngine;
using System.Collections;

public class WhiteRoom_1 : MonoBehaviour {
	public int atStage;
	public GameObject goPlayer;
	public GameObject goBackWall;
	private int stage;
	public GameObject goGameManagement;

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
			
			stage = goGameManagement.GetComponent<GameManagement> ().stage;
			// An atStage of 0 makes the trigger act at any stage.
			if (atStage == stage || atStage == 0) StartCoroutine(Action());
		}
	}
	
	
	// Coroutine with Collision Actions
	IEnumerator Action() {
		goBackWall.SetActive(true);
		// The player is moved 24.22 units along +z, relative to the current position.
		goPlayer.transform.position = new Vector3 (goPlayer.transform.position.x, goPlayer.transform.position.y, goPlayer.transform.position.z + 24.22f);
		// Destroying the trigger stops the move from repeating.
		Destroy(gameObject);
		yield return null;
	}
}
