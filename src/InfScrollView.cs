using UnityEngine;

/// <summary>
/// Scrolls the InfGrid below it by moving its own object; the UIPanel beside it is the visible
/// window. The grid sets bounds to the content it holds.
/// </summary>
public class InfScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
	}

	public Movement movement = Movement.Vertical;

	public Bounds bounds;

	public UIPanel panel
	{
		get { return GetComponent<UIPanel>(); }
	}

	/// <summary>
	/// The game has no scroll bar, so there is nothing to update.
	/// </summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
	}

	/// <summary>
	/// Moves along the movement axis only.
	/// </summary>
	public void MoveRelative(Vector3 relative)
	{
		Vector3 pos = transform.localPosition;
		if (movement == Movement.Vertical)
		{
			pos.y += relative.y;
		}
		else
		{
			pos.x += relative.x;
		}
		transform.localPosition = pos;
	}

	/// <summary>
	/// Moves the view back so that the panel shows no space beyond the content bounds; content
	/// shorter than the panel stays at its start.
	/// </summary>
	public void RestrictWithinBounds(bool instant)
	{
		Vector3 pos = transform.localPosition;
		if (movement == Movement.Vertical)
		{
			pos.y = Mathf.Max(Mathf.Min(pos.y, -bounds.min.y - panel.height), -bounds.max.y);
		}
		else
		{
			pos.x = Mathf.Min(Mathf.Max(pos.x, panel.width - bounds.max.x), -bounds.min.x);
		}
		transform.localPosition = pos;
	}
}
