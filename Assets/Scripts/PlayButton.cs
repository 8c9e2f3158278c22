/*
 * On click or joystick button 7, clears the camera's submit key, disables every collider under the
 * 2D UI root and loads scene through Loader.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
	public string scene;

	private GameObject UIRoot;
    private GameObject cam;
	
	private void Start()
	{
        UIRoot = GameObject.Find("UI Root (2D)");
        cam = GameObject.Find("Camera");
    }
	
	private void OnClick()
	{
        // Together with the disabled colliders, this stops more menu input while the scene loads.
        cam.GetComponent<UICamera>().submitKey1 = KeyCode.None;

        foreach (Collider item in UIRoot.GetComponentsInChildren<Collider>())
        {
		  item.enabled = false;
        }

        Loader.loadScene(scene);
        // Stops Update, so the start button can't load the scene again.
        enabled = false;
	}

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.JoystickButton7))
        {
            OnClick();
        }
    }
}
