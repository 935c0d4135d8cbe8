using UnityEngine;
using System.Collections;

public class intro : MonoBehaviour {
	private int phase;
	private Color col;
	public float speed;

	// Use this for initialization
	// Set up colors and phases for section sprites
	void Start () {
		col = GetComponent<SpriteRenderer> ().color;
		phase = 1;
	}
	
	// Update is called once per frame
	// Phase = 1 Fading In, then Wait
	// Phase = 2 Fading Out, then Destroy
	void Update () {
		if (phase == 1) {
			col.a += speed * Time.deltaTime;
			GetComponent<SpriteRenderer> ().color = col;
		}
		// Wait is started on every frame until phase 2 begins, so several waits may run at once.
		if (col.a >= 1.0f && phase == 1) {
			StartCoroutine("Wait");
		}
		
		if (phase == 2) {
			col.a -= speed * Time.deltaTime;
			GetComponent<SpriteRenderer> ().color = col;
		}
		// In phase 2 the sprite is destroyed once its alpha reaches zero.
		if (col.a <= 0.0f && phase == 2) {
			Destroy (gameObject);
		}
	}
	
	IEnumerator Wait() {
		yield return new WaitForSeconds (2f);
		phase = 2;
		yield return null;
	}
}
