/*
 * Plays the inherited UIPlaySound clip for hover, press and click messages. Nothing plays while
 * Common.isSoundEnabled is false or this component is disabled, and each message plays only for
 * its matching trigger.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
[AddComponentMenu("NGUI/Interaction/Button Sound 3D")]
public class UIButtonSound3D : UIPlaySound
{
	/// <summary>
	/// Repeated OnHover calls with an unchanged value play nothing, so a sound plays only when the
	/// hover state changes.
	/// </summary>
	private bool _currentOverState;

	private void OnHover(bool isOver)
	{
		if (!Common.isSoundEnabled)
		{
			return;
		}
		if (_currentOverState == isOver)
		{
			return;
		}
		// The state updates before the enabled check, so a hover change seen while disabled is
		// still recorded.
		_currentOverState = isOver;
		if (enabled && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)))
		{
			NGUITools.PlaySound(audioClip, volume, pitch);
		}
	}

	private void OnPress(bool isPressed)
	{
		if (!Common.isSoundEnabled)
		{
			return;
		}
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)))
		{
			NGUITools.PlaySound(audioClip, volume, pitch);
		}
	}

	private void OnClick()
	{
		if (!Common.isSoundEnabled)
		{
			return;
		}
		if (enabled && trigger == Trigger.OnClick)
		{
			NGUITools.PlaySound(audioClip, volume, pitch);
		}
	}
}
