/*
 * Fades the scene in from fadeColor on wake and clears the UI's selected object.
 */
using UnityEngine;

public class ControllerTypeScene : MonoBehaviour
{
    public static Color fadeColor = Color.white;
	public float fadeInDelay;
	public float fadeInDuration = 1.5f;
	
	private void Awake()
	{
		CameraFade.StartAlphaFade(fadeColor, true, fadeInDuration, fadeInDelay);
        UICamera.selectedObject = null;
    }
}
