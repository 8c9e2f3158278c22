/*
 * Shows its normal state while music is enabled and its disabled state otherwise, checked every
 * frame; a click toggles music through SoundManager.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour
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
		SoundManager.changeMusicStatus();
	}
	
	private void setAlpha()
	{
		if (Common.isMusicEnabled)
		{
			gameObject.GetComponent<UIButton>().state = UIButton.State.Normal;
		}
		else
		{
			gameObject.GetComponent<UIButton>().state = UIButton.State.Disabled;
		}
	}
}
