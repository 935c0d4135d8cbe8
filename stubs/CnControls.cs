// Replacement for CN Controls: the on-screen joysticks' and the controller's axes, handed on to
// Input.GetAxis.
namespace CnControls
{
	public static class CnInputManager
	{
		public static float GetAxis(string axisName) => UnityEngine.Input.GetAxis(axisName);
	}
}
