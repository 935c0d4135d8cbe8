using UnityEngine.EventSystems;

/// Identifies gaze responders that can listen in on gaze interactions.
public interface IGvrGazeResponder {
  /// Called when the user is looking on a GameObject with this script.
  void OnGazeEnter();

  /// Called when the user stops looking on the GameObject.
  void OnGazeExit();

  /// Called when the trigger is used on the GameObject being looked at.
  void OnGazeTrigger();
}
