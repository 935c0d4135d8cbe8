using UnityEngine;
using System.Collections;

public class crowbar : MonoBehaviour {
	public GameObject goActivate1;
	public GameObject goActivate2;
	public GameObject goGameManagement;
	public GameObject reticle;
	private bool aimed;
	private bool newrun;
	public AudioSource takeaudio;

	// Use this for initialization
	void Start () {
	}
	
	
	// Update is called once per frame
	// Detect if reticle is at full opacity + if player is looking at gameObject to perfom action
	void Update () {
		if (aimed) {
			// newrun allows one take for each time the reticle is aimed; a new aim sets it again.
			if (reticle.GetComponent<Reticle>().ren.material.color.a >= 1 && newrun) {
				StartCoroutine(Take());
				newrun = false;
			}
		}
	}

	// Takes crowbar and advances in game stage
	IEnumerator Take() {
		takeaudio.Play();
		// Taking the crowbar moves the game to stage 4.
		StartCoroutine(goGameManagement.GetComponent<GameManagement>().Stage4());
		StartCoroutine("Destroy");
		yield return null;
	}
	
	// Activate Reticle
	public void Activaterecticle (){
		newrun = true;
		reticle.GetComponent<Reticle>().reticle = true;
		aimed = true;
	}
	// Deactivate Reticle
	public void Deactivatereticle (){
		reticle.GetComponent<Reticle>().reticle = false;
		aimed = false;
		newrun = false;
	}
	
	// Destroy gameObject after audio
	IEnumerator Destroy() {
		// The loop waits for the pickup sound to finish before it enables the linked objects and
		// destroys itself.
		while (true) {
			if (!takeaudio.isPlaying) {
				if (goActivate1 != null) goActivate1.SetActive(true);
				if (goActivate2 != null) goActivate2.SetActive(true);
				// Destroy takes effect at the end of the frame, so the loop does not run again.
				Destroy(gameObject);
			}
			yield return null;
		}
	}
}
