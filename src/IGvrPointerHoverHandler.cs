using UnityEngine;
using UnityEngine.EventSystems;

/// Responds to Gvr pointer system hover events.
///
/// This also supports the regular Unity events.
public interface IGvrPointerHoverHandler : IEventSystemHandler {
  /// Hover event occurs during every frame that the pointer hovers over this
  /// object and it's associated with the gvr pointer.
  ///
  /// Note that the IsTriggerHeld field only works on daydream devices.
  void OnGvrPointerHover(PointerEventData eventData);
}
