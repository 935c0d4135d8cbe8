using UnityEngine;
using System.Collections;

public class key : MonoBehaviour {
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
			// A pickup needs full reticle opacity, and newrun limits it to once for each aim.
			if (reticle.GetComponent<Reticle>().ren.material.color.a >= 1 && newrun) {
				Take();
				newrun = false;
			}
		}
	}
	

	// Takes key and advances in game stage
	public void Take () {
		takeaudio.Play();
		// Taking the key runs Stage2, not Stage3.
		StartCoroutine(goGameManagement.GetComponent<GameManagement>().Stage2());
		StartCoroutine("Destroy");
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
		while (true) {
			if (!takeaudio.isPlaying) {
				if (goActivate1 != null) goActivate1.SetActive(true);
				if (goActivate2 != null) goActivate2.SetActive(true);
				Destroy(gameObject);
			}
			yield return null;
		}
	}
}
