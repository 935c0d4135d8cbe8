using UnityEngine;
using UnityEngine.UI;
using UnityEngine.VR;

public class Splash : MonoBehaviour {
	public bool wait;
	public GameObject goText;
	public float speed;
	
	// Use this for initialization
	void Awake () {
		// VR is turned off before the first frame so this scene renders flat.
		VRSettings.enabled = false;
	}

	void Start () {
		// The splash loads Level1 on its first frame, so wait, goText and speed have no effect.
		LoadMenu();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Load Menu
	void LoadMenu() {
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Level1", UnityEngine.SceneManagement.LoadSceneMode.Single);
	}
}
