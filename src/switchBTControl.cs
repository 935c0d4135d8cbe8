using UnityEngine;
using UnityEngine.UI;

public class switchBTControl : MonoBehaviour {

	public GameObject goPlayer;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Copies the toggle into the player so that play.StartGame can decide whether to enable the
	/// walk marker.
	/// </summary>
	public void updateSettings(){
		goPlayer.GetComponent<VRPlayer> ().BTControl = GetComponent<Toggle> ().isOn;
	}
}
