/*
 * Shows or hides itself on start according to startActive; a click opens the help web page.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour
{
	public bool startActive;

	private void Start()
	{
		NGUITools.SetActive(gameObject, startActive);
	}

	private void OnClick()
	{
        Application.OpenURL("http://www.studio.example/spectrum-help/");
    }
}
