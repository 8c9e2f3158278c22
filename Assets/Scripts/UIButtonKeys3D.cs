/*
 * Moves keyboard or pad focus between NGUI objects by setting UICamera.selectedObject to the
 * neighbour found by the inherited GetLeft, GetRight, GetUp and GetDown, or to selectOnFail when
 * the move finds nothing. Before a move it sends OnHover false to the old selection. Left and
 * right moves also set the shared static isUsingPad flag, and they can send OnClick to this
 * object.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
[AddComponentMenu("NGUI/Interaction/Button Keys 3D")]
public class UIButtonKeys3D : UIKeyNavigation
{
	public GameObject selectOnFail;

	public bool clickOnLeft;

	public bool clickOnRight;

	public static bool isUsingPad;

	public bool isInGame;

	private void OnKey(KeyCode key)
	{
		// Keys are ignored while in game and not paused, and also when this component, its object
		// or its collider is disabled.
		if ((!Common.isPaused && isInGame) || !enabled || !NGUITools.GetActive(gameObject) || !gameObject.collider.enabled)
		{
			return;
		}
		GameObject next = null;
		switch (key)
		{
		case KeyCode.LeftArrow:
			// When this object is its own left neighbour, the current selection stays highlighted
			// and the method stops without clicking or setting isUsingPad.
			if (GetLeft() == gameObject)
			{
				UICamera.selectedObject.SendMessage("OnHover", true);
				return;
			}
			UICamera.selectedObject.SendMessage("OnHover", false);
			if (GetLeft() != null && GetLeft().activeSelf)
			{
				next = GetLeft();
			}
			else
			{
				OnFail();
			}
			// The click is sent even when the move failed and OnFail ran.
			if (clickOnLeft)
			{
				SendMessage("OnClick");
			}
			isUsingPad = true;
			break;
		case KeyCode.RightArrow:
			if (GetRight() == gameObject)
			{
				UICamera.selectedObject.SendMessage("OnHover", true);
				return;
			}
			UICamera.selectedObject.SendMessage("OnHover", false);
			if (GetRight() != null && GetRight().activeSelf)
			{
				next = GetRight();
			}
			else
			{
				OnFail();
			}
			if (clickOnRight)
			{
				SendMessage("OnClick");
			}
			isUsingPad = true;
			break;
		case KeyCode.UpArrow:
			UICamera.selectedObject.SendMessage("OnHover", false);
			// Up and down assign the selection directly and leave isUsingPad unchanged.
			if (GetUp() != null && GetUp().activeSelf)
			{
				UICamera.selectedObject = GetUp();
			}
			else
			{
				OnFail();
			}
			break;
		case KeyCode.DownArrow:
			UICamera.selectedObject.SendMessage("OnHover", false);
			if (GetDown() != null && GetDown().activeSelf)
			{
				UICamera.selectedObject = GetDown();
			}
			else
			{
				OnFail();
			}
			break;
		case KeyCode.Tab:
			UICamera.selectedObject.SendMessage("OnHover", false);
			// Shift+Tab looks left, up, down, then right; plain Tab looks right, down, up, then
			// left. The first non-null neighbour wins.
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
				next = GetLeft();
				if (next == null)
				{
					next = GetUp();
				}
				if (next == null)
				{
					next = GetDown();
				}
				if (next == null)
				{
					next = GetRight();
				}
				if (next == null)
				{
					OnFail();
				}
			}
			else
			{
				next = GetRight();
				if (next == null)
				{
					next = GetDown();
				}
				if (next == null)
				{
					next = GetUp();
				}
				if (next == null)
				{
					next = GetLeft();
				}
				if (next == null)
				{
					OnFail();
				}
			}
			break;
		}
		// When next is null, the selection set by OnFail or by the up or down case is kept.
		if (next != null)
		{
			UICamera.selectedObject = next;
		}
	}

	private void OnFail()
	{
		UICamera.selectedObject = selectOnFail;
	}
}
