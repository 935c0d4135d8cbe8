// Stand-in for the VR SDK: a device stand-in. The viewer renders nothing and reads no sensors; its
// head pose is what the host sets, as the phone's sensors would.
using UnityEngine;

public class GvrViewer : MonoBehaviour
{
	static GvrViewer instance;
	public bool VRModeEnabled = true;
	public HeadPose HeadPose { get; } = new HeadPose();

	// The scene's viewer, made where there is none
	public static GvrViewer Instance
	{
		get
		{
			if (instance == null) instance = new GameObject("GvrViewerMain").AddComponent<GvrViewer>();
			return instance;
		}
	}

	void Awake()
	{
		instance = this;
	}
}

public class HeadPose
{
	public Quaternion Orientation = Quaternion.identity;
}

// The gaze pointer's input module: only enabled or not
public class GvrPointerInputModule : MonoBehaviour { }
