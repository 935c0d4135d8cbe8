using UnityEngine;
using System.Collections;

public class fadein : MonoBehaviour {
	public float speed;

	// Use this for initialization
	void Start () {
		StartCoroutine("fadeIn");
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	// Function to fade in a GameObject
	IEnumerator fadeIn () {
		float alpha = GetComponent<CanvasRenderer>().GetAlpha();	
		// Alpha keeps falling until it goes below zero, so the last value written is slightly
		// negative.
		while (alpha >= 0) {
			alpha = alpha - speed * Time.deltaTime;
			GetComponent<CanvasRenderer>().SetAlpha(alpha);
			yield return null;
		}
	yield return null;
	}
}
