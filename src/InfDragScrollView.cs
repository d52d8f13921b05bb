using UnityEngine;

/// <summary>
/// Put on each grid cell: a drag on the cell scrolls the InfScrollView above it.
/// </summary>
public class InfDragScrollView : MonoBehaviour
{
	public void OnDrag(Vector2 delta)
	{
		InfScrollView scrollView = GetComponentInParent<InfScrollView>();
		scrollView.MoveRelative(new Vector3(delta.x, delta.y, 0));
		scrollView.RestrictWithinBounds(true);
	}
}
