/*
 * Changes a RectTransform's pivot while keeping it visually in place, and gives any component a
 * RectTransform accessor.
 */
using UnityEngine;

/// <summary>
/// RectTransform 扩展方法.
/// </summary>
public static class RectTranformExtension
{
	/// <summary>
	/// Sets the pivot without changing position by changing the local position.
	/// </summary>
	/// <param name="rectTransform">Rect transform.</param>
	/// <param name="pivot">New pivot.</param>
	public static void SetPivot(this RectTransform rectTransform, Vector2 pivot)
	{
		// Moving the pivot from (0.5, 0.5) to (0, 0) on a 100x50 rect, at scale 1 with no
		// rotation, gives a delta of (50, 25). Subtracting that from localPosition keeps the rect
		// where it was.
		Vector3 deltaPosition = rectTransform.pivot - pivot;    // get change in pivot
		deltaPosition.Scale(rectTransform.rect.size);           // apply sizing
		deltaPosition.Scale(rectTransform.localScale);          // apply scaling
		deltaPosition = rectTransform.rotation * deltaPosition; // apply rotation

		rectTransform.pivot = pivot;                            // change the pivot
		rectTransform.localPosition -= deltaPosition;           // reverse the position change
	}

	/// <summary>
	/// The component's transform as a RectTransform (null for a plain Transform).
	/// </summary>
	public static RectTransform rectTransform(this Component component)
	{
		return component.transform as RectTransform;
	}
}
