using UnityEngine;

/// <summary>
/// This component holds no logic and only exists to be attached.
/// </summary>
public class lightsw : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
