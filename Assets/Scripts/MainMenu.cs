/*
 * Prepares the main menu on wake: it fades in, clears the UI selection, creates the Music object
 * from a prefab if none exists by that name, and deletes all player prefs when deleteOnMainMenu is
 * set. Each frame, Escape quits. When nothing usable is selected, a key press selects Play and a
 * horizontal axis push selects the left or right button.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public float fadeInDelay;
    public float fadeInDuration = 1.5f;
    public UIButtonKeys3D buttonPlay;
    public UIButtonKeys3D selectOnLeft;
    public UIButtonKeys3D selectOnRight;
    public static Color fadeColor = Color.white;
    public bool deleteOnMainMenu = false;
    private GameObject music;

    private void Awake()
	{
        CameraFade.StartAlphaFade(fadeColor, true, fadeInDuration, fadeInDelay);
        UICamera.selectedObject = null;
        music = GameObject.Find("Music");

        // The new copy is named Music so later lookups by that name find it instead of creating
        // another.
        if (music == null)
        {
            music = Instantiate(Resources.Load("Prefabs/General/Music", typeof(GameObject)), Vector3.zero,
                                Quaternion.identity) as GameObject;
            music.name = "Music";
        }

        if (deleteOnMainMenu)
        {
            // Deletes every saved preference, the touch control setting included.
            PlayerPrefs.DeleteAll();
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            applicationQuit();
        }

        if (UICamera.selectedObject == null ||
            UICamera.selectedObject.GetComponent<UIButton>() == null)
        {
            if (Input.anyKeyDown)
            {
                // Any key or button press while nothing usable is selected gives focus to Play.
                UICamera.selectedObject = buttonPlay.gameObject;
            }
            else if (Input.GetAxisRaw("X axis") > 0.1 || Input.GetAxisRaw("X axis") < -0.1)
            {
                // A push past 0.3 either way selects that side's button.
                if (Input.GetAxisRaw("X axis") < -0.3 && selectOnLeft != null)
                {
                    // An axis value of -0.2 passes the 0.1 dead zone but selects nothing; -0.5
                    // selects the left button.
                    UICamera.selectedObject = selectOnLeft.gameObject;
                }
                else if (Input.GetAxisRaw("X axis") > 0.3 && selectOnRight != null)
                {
                    UICamera.selectedObject = selectOnRight.gameObject;
                }
            }
        }
    }

    private void applicationQuit()
    {
        Application.Quit();
    }
}
