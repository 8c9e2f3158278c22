/*
 * On click, centres the enclosing scroll view on this object. A parent UICenterOnChild does this
 * when one exists; otherwise a clipped parent panel springs toward this object.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class UICenterOnClick : MonoBehaviour
{
	private void OnClick()
	{
		UICenterOnChild centerOnChild = NGUITools.FindInParents<UICenterOnChild>(gameObject);
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (centerOnChild != null)
		{
			if (centerOnChild.enabled)
			{
				centerOnChild.CenterOn(transform);
			}
		}
		else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
		{
			UIScrollView scrollView = panel.GetComponent<UIScrollView>();
			// Negating the object's panel-space position brings it to the panel origin: an object
			// at (120, -40) gives a target of (-120, 40).
			Vector3 pos = -panel.cachedTransform.InverseTransformPoint(transform.position);
			// An axis the scroll view cannot move keeps the panel's current offset.
			if (!scrollView.canMoveHorizontally)
			{
				pos.x = panel.cachedTransform.localPosition.x;
			}
			if (!scrollView.canMoveVertically)
			{
				pos.y = panel.cachedTransform.localPosition.y;
			}
			SpringPanel.Begin(panel.cachedGameObject, pos, 6f);
		}
	}
}
