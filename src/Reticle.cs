using UnityEngine;

public class Reticle : MonoBehaviour {
	public float normalalpha;
	public float maxalpha;
	public float speed;
	public bool reticle;
	public Renderer ren;
	public GameObject goWalker;
	
	private Color color;
	public bool action;

	// Use this for initialization
	// Setup color of reticle (for fading in and out)
	void Start () {
		ren = gameObject.GetComponent<Renderer>();
		// Changing the alpha on a copy of the colour and writing it back is needed because Color
		// is a value type.
		color = ren.material.color;
		color.a = normalalpha;
		ren.material.color = color;
	}
	
	
	// Update is called once per frame
	// Either fade in or out reticle according to reticle bool
	void Update () {	
		if (reticle) {
			if (maxalpha > ren.material.color.a) {
				// The step does not scale with deltaTime, so the fade speed depends on frame rate.
				color.a = color.a + speed;
				ren.material.color = color;
				// action becomes true in the frame the alpha reaches maxalpha.
				if (reticle && maxalpha <= ren.material.color.a) action = true;
				else if (action) action = false;
			}
		}
		
		if (!reticle) {
			if (ren.material.color.a > normalalpha) {
				// Fading out runs four times faster than fading in.
				color.a = color.a - speed*4;
				ren.material.color = color;
				if (action) action = false;				
			}
		}
		

	}
	
	// Function to deactivate Reticle
	public void deactivate() {
		// Clearing action here drops a pending full-opacity state at once, without waiting for the
		// fade-out.
		reticle = false;
		action = false;
	}
	
	// Function to activate Reticle
	public void activate() {
		reticle = true;
	}
}
