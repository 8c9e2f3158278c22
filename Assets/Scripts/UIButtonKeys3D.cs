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
		// Buttons marked isInGame respond only while the game is paused. Other buttons respond at
		// any time, but only when enabled, active and with their collider on.
		if ((!Common.isPaused && this.isInGame) || !base.enabled || !NGUITools.GetActive(base.gameObject) || !base.gameObject.collider.enabled)
		{
			return;
		}
		GameObject next = null;
		switch (key)
		{
		case KeyCode.LeftArrow:
			// A neighbour pointing back at itself marks an edge. Hover stays on, and no click or
			// pad flag follows.
			if (this.GetLeft() == base.gameObject)
			{
				UICamera.selectedObject.SendMessage("OnHover", true);
				return;
			}
			UICamera.selectedObject.SendMessage("OnHover", false);
			if (this.GetLeft() != null && this.GetLeft().activeSelf)
			{
				next = this.GetLeft();
			}
			else
			{
				this.OnFail();
			}
			// This click goes to this button even when the move failed.
			if (this.clickOnLeft)
			{
				base.SendMessage("OnClick");
			}
			// Only left and right set the pad flag. Up and down never click.
			UIButtonKeys3D.isUsingPad = true;
			break;
		case KeyCode.RightArrow:
			if (this.GetRight() == base.gameObject)
			{
				UICamera.selectedObject.SendMessage("OnHover", true);
				return;
			}
			UICamera.selectedObject.SendMessage("OnHover", false);
			if (this.GetRight() != null && this.GetRight().activeSelf)
			{
				next = this.GetRight();
			}
			else
			{
				this.OnFail();
			}
			if (this.clickOnRight)
			{
				base.SendMessage("OnClick");
			}
			UIButtonKeys3D.isUsingPad = true;
			break;
		case KeyCode.UpArrow:
			UICamera.selectedObject.SendMessage("OnHover", false);
			if (this.GetUp() != null && this.GetUp().gameObject.activeSelf)
			{
				UICamera.selectedObject = this.GetUp().gameObject;
			}
			else
			{
				this.OnFail();
			}
			break;
		case KeyCode.DownArrow:
			UICamera.selectedObject.SendMessage("OnHover", false);
			if (this.GetDown() != null && this.GetDown().gameObject.activeSelf)
			{
				UICamera.selectedObject = this.GetDown().gameObject;
			}
			else
			{
				this.OnFail();
			}
			break;
		case KeyCode.Tab:
			UICamera.selectedObject.SendMessage("OnHover", false);
			// Shift+Tab tries left, up, down, then right. Plain Tab tries the reverse order.
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
			{
				next = this.GetLeft();
				if (next == null)
				{
					next = this.GetUp();
				}
				if (next == null)
				{
					next = this.GetDown();
				}
				if (next == null)
				{
					next = this.GetRight();
				}
				if (next == null)
				{
					this.OnFail();
				}
			}
			else
			{
				next = this.GetRight();
				if (next == null)
				{
					next = this.GetDown();
				}
				if (next == null)
				{
					next = this.GetUp();
				}
				if (next == null)
				{
					next = this.GetLeft();
				}
				if (next == null)
				{
					this.OnFail();
				}
			}
			break;
		}
		// Left, right and Tab select here, after the switch. A failed move leaves the selectOnFail
		// target in place.
		if (next != null)
		{
			UICamera.selectedObject = next;
		}
	}

	private void OnFail()
	{
		UICamera.selectedObject = this.selectOnFail;
	}
}
