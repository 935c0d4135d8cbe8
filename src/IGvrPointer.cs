using UnityEngine;

/// Abstract interface that defines the minimum pointing system.
///
/// The abstraction allows for multiple implementations of a pointing system. A
/// pointing system serves two primary purposes. First, it provides a way for
/// the user to cast pointing rays at the scene and find out what is currently
/// being pointed at, if anything. Second, it provides a mechanism to perform
/// scene raycasts on any thread (since raycasting inside a scene from a
/// non-main thread is not allowed).
public interface IGvrPointer {
  /// GvrPointerInputModule hooks
  ///
  /// GvrPointerInputModule will invoke the following methodd at appropriate
  /// times.

  /// Called when the input module is activated.
  void OnInputModuleEnabled();

  /// Called when the input module is deactivated.
  void OnInputModuleDisabled();

  /// Called when the object is being pointed at.
  /// @param targetObject The object being pointed at.
  /// @param intersectionPosition The 3D point where the pointer ray intersected the object. If
  ///     you are using a LaserPointer can you expect intersectionRay to be non null, but for
  ///     for other custom GvrPointers this might be a genuine situation.
  /// @param intersectionRay The ray that generated the 3D intersection point used in the
  ///     calculation of the pointer target point. It's useful for calculating other things,
  ///     like normals and is exposed here for your convenience.
  ///     IMPORTANT: There is no guarantee that the ray origin should be identical to the pointer
  ///     origin and you should not use this for distance calculations. For LaserPointers the
  ///     ray always eminates from the pointer collider, but it is possible that for different
  ///     metaphors that this will not be the case, so don't rely on it.
  /// @param isInteractive @c True if the object is interactive.
  void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition, Ray intersectionRay,
                      bool isInteractive);

  /// Called while the pointer is still pointing at an object.
  /// @param targetObject The object being pointed at.
  /// @param intersectionPosition The 3D point where the pointer ray intersected the object. If
  ///     you are using a LaserPointer can you expect intersectionRay to be non null, but for
  ///     for other custom GvrPointers this might be a genuine situation.
  /// @param intersectionRay The ray that generated the 3D intersection point used in the
  ///     calculation of the pointer target point. It's useful for calculating other things,
  ///     like normals and is exposed here for your convenience.
  ///     IMPORTANT: There is no guarantee that the ray origin should be identical to the pointer
  ///     origin and you should not use this for distance calculations. For LaserPointers the
  ///     ray always eminates from the pointer collider, but it is possible that for different
  ///     metaphors that this will not be the case, so don't rely on it.
  /// @param isInteractive @c True if the object is interactive.
  void OnPointerHover(GameObject targetObject, Vector3 intersectionPosition, Ray intersectionRay,
                      bool isInteractive);

  /// Called when a endObject is no longer being pointed at.
  /// @param targetObject The object no longer being pointed at.
  void OnPointerExit(GameObject targetObject);

  /// Called when whatever button is mapped to GVR Trigger is released.
  /// If this is called, that also means that a pointer click will occur
  /// very soon. GvrPointerInputModule first calls OnPointerClickDown()
  /// when the button is presssed, then OnPointerClickUp() when it is
  /// released, then OnPointerClick() which is sent to whichever object is
  /// being pointed at, if any.
  void OnPointerClickDown();

  /// Called when the whatever button is mapped to GVR Trigger is released.
  void OnPointerClickUp();

  /// Returns the maximum distance between the pointer controller and the
  /// object being pointed at. Called once per frame every frame. Any
  /// object farther away than the return value will be ignored.
  float GetMaxPointerDistance();

  /// Returns a transform that has the pointers origin and direction relative
  /// to the world. The transform doesn't need to actually be the transform
  /// of any game object, it just needs to contain the world space pointer
  /// origin and direction.
  ///
  /// If you control the generation of the transform yourself, make sure you
  /// never generate a zero rotation, since this is an invalid Unity quaternion.
  Transform GetPointerTransform();

  /// Returns the inner and outer radius for the pointer in the direction of
  /// the pointers forward vector. The pointer doesn't need to actually
  /// be a perfect sphere along any or all of the axis, as it is only a
  /// hint used by GvrPointerInputModule to decide how far out from the
  /// transform returned by GetPointerTransform() the ray should be casted.
  void GetPointerRadius(out float innerRadius, out float outerRadius);
}
