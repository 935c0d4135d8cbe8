using UnityEngine;
using System.Collections;

public class flashlight_ground : MonoBehaviour {
	public GameObject goActivate1;
	public GameObject goActivate2;
	public GameObject goActivate3;
	public GameObject reticle;
	public GameObject Player;
	private bool aimed;
	private int newrun;
	public AudioSource takeaudio;

	// Use this for initialization
	void Start () {
		newrun = 0;
	}
	
	
	// Update is called once per frame
	// Detect if reticle is at full opacity + if player is looking at gameObject to perfom action
	void Update () {
		if (aimed) {
			// The pickup happens at full reticle alpha and only on the first frame for each aim.
			if (reticle.GetComponent<Reticle>().ren.material.color.a >= 1 && newrun == 1) {
				StartCoroutine("Action");
				newrun++;
			}
		}
	}

	// Takes flashlight
	public IEnumerator Action(){
		takeaudio.Play();
		StartCoroutine("Destroy");
		yield return null;
	}
	
	// Activate Reticle
	public void Activaterecticle (){
		newrun++;
		reticle.GetComponent<Reticle>().reticle = true;
		aimed = true;
	}
	// Deactivate Reticle
	public void Deactivatereticle (){
		reticle.GetComponent<Reticle>().reticle = false;
		aimed = false;
		newrun = 0;
	}
	
	// Destroy gameObject after audio
	IEnumerator Destroy() {
		while (true) {
			// goActivate objects appear only after the pickup sound stops; null slots are skipped.
			if (!takeaudio.isPlaying) {
				if (goActivate1 != null) goActivate1.SetActive(true);
				if (goActivate2 != null) goActivate2.SetActive(true);
				if (goActivate3 != null) goActivate3.SetActive(true);
				Destroy(gameObject);
			}
			yield return null;
		}
	}
}
