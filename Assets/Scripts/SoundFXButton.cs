/*
 * Shows its normal state while sound effects are enabled and its disabled state otherwise, checked
 * every frame; a click toggles sound through SoundManager.
 */
using UnityEngine;

public class SoundFXButton : MonoBehaviour
{
	public bool startActive;

	private void Start()
	{
		NGUITools.SetActive(gameObject, startActive);
	}
	
	private void Update()
	{
		setAlpha();
	}
	
	private void OnClick()
	{
		SoundManager.changeSoundStatus();
	}
	
	private void setAlpha()
	{
		if (Common.isSoundEnabled)
		{
			gameObject.GetComponent<UIButton>().state = UIButton.State.Normal;
		}
		else
		{
			gameObject.GetComponent<UIButton>().state = UIButton.State.Disabled;
		}
	}
}
