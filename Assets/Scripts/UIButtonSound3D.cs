using UnityEngine;

[RequireComponent(typeof(UnityEngine.Collider))]
[AddComponentMenu("NGUI/Interaction/Button Sound 3D")]
public class UIButtonSound3D : UIPlaySound
{
	private bool _currentOverState;

	private void OnHover(bool isOver)
	{
		if (!Common.isSoundEnabled)
		{
			return;
		}
		// Key navigation can send OnHover(true) again at an edge. A repeat of the current state
		// plays nothing.
		if (this._currentOverState == isOver)
		{
			return;
		}
		this._currentOverState = isOver;
		// A hover sound plays only on a real change into or out of hover.
		if (base.enabled && ((isOver && this.trigger == UIPlaySound.Trigger.OnMouseOver) || (!isOver && this.trigger == UIPlaySound.Trigger.OnMouseOut)))
		{
			NGUITools.PlaySound(this.audioClip, this.volume, this.pitch);
		}
	}

	private void OnPress(bool isPressed)
	{
		if (!Common.isSoundEnabled)
		{
			return;
		}
		if (base.enabled && ((isPressed && this.trigger == UIPlaySound.Trigger.OnPress) || (!isPressed && this.trigger == UIPlaySound.Trigger.OnRelease)))
		{
			NGUITools.PlaySound(this.audioClip, this.volume, this.pitch);
		}
	}

	private void OnClick()
	{
		if (!Common.isSoundEnabled)
		{
			return;
		}
		if (base.enabled && this.trigger == UIPlaySound.Trigger.OnClick)
		{
			NGUITools.PlaySound(this.audioClip, this.volume, this.pitch);
		}
	}
}
