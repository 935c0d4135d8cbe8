/*
 * Keeps a zombie turned toward the player and, when Action runs, moves it twice along z close to
 * the player with sounds before starting GameManagement.End.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class zombie : MonoBehaviour {

	public GameObject goPlayer;
	public GameObject goGameManagement;

	private Transform player;

	public AudioSource zombie_1;
	public AudioSource zombie_2;

	// Use this for initialization
	void Start () {
		player = goPlayer.transform;
  	}
	
	// Update is called once per frame
	void Update () {
		// Aims at the player at the zombie's own height, so it turns only around the vertical
		// axis.
		transform.LookAt (new Vector3(player.position.x, transform.position.y, player.position.z));
	}

	public IEnumerator Action(){
		Debug.Log ("ZombieAction");
		int count = 0;
		// Step 0 puts it at player z minus 10 and waits 1.2 s; step 1 puts it at z minus 2,
		// enables lightend and waits 2 + 1.2 = 3.2 s, so End starts about 4.4 s after Action.
		while (count < 2) {
			Vector3 newpos = transform.position;
			if (count == 0) {
				newpos.z = player.position.z - 10;
				zombie_1.Play();
				transform.position = newpos;
                transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
            }
			if (count == 1) {
				newpos.z = player.position.z - 2;
                zombie_2.Play();
				transform.position = newpos;
                transform.LookAt(new Vector3(player.position.x, transform.position.y, player.position.z));
				GetComponentInChildren<lightend> ().enabled = true;
                yield return new WaitForSeconds(2f);
			}
            yield return new WaitForSeconds(1.2f);
			count += 1;
		}
		StartCoroutine (goGameManagement.GetComponent<GameManagement> ().End ());
		yield return null;
	}
}
