/*
 * Handles one level button on the select screen with a two-step click. The first click on an
 * unlocked level marks it as selected, hides its number and shows its best and goal times; a
 * second click on the same button loads it. The static buttonShowingPlayButton is shared by all
 * buttons, so selecting one makes the others hide their Play sprite in Update. Update also keeps
 * the label alpha and the button's enabled state in line with the unlock and completion flags.
 */
using System.Globalization;
using UnityEngine;

public class LevelSelectButton : MonoBehaviour {
    public string levelName;

    public GameObject LevelTimeRecord;
    public GameObject LevelTimeTrophyRecord;

    /// <summary>
    /// levelName of the currently selected button, or empty; every button's Awake clears it, and so
    /// does a level starting to load.
    /// </summary>
    public static string buttonShowingPlayButton;

    private GameObject playButton;
    private GameObject label;

    GameObject UIRoot;
    GameObject cam;
    GameObject LevelClock;

    private bool buttonEnabled = true;

    private bool checkOnce = true;

    /// <summary>
    /// Children are looked up by path under this object's name, e.g. "Button 03/Play".
    /// </summary>
    void Awake(){
        playButton = GameObject.Find(this.name + "/Play");
        label = GameObject.Find(this.name + "/Label");
        UIRoot = GameObject.Find("UI Root (2D)");
        cam = GameObject.Find("Camera");
        LevelClock = GameObject.Find("LevelClock");

        buttonShowingPlayButton = string.Empty;
    }

    /// <summary>
    /// For unselected buttons, reapplies the label alpha and enabled state every frame from the
    /// unlock and completion flags. The Play-sprite branch leaves locked levels alone, so they keep
    /// the sprite that loadAchievements shows on them.
    /// </summary>
    void Update() {
        if (LevelSelectButton.buttonShowingPlayButton != levelName && checkOnce) {
            if (LevelList.isLevelUnlocked (Level.currentChapter, levelName)) {
                if (Level.checkLevelCompleted(Level.currentChapter + ".lv" + levelName)) {
                    label.GetComponent<UILabel>().alpha = 1;
                } else {
                    label.GetComponent<UILabel>().alpha = 0.5f;
                }
                this.gameObject.GetComponent<UIButton> ().enabled = true;
            } else {
                label.GetComponent<UILabel> ().alpha = 0;
                this.gameObject.GetComponent<UIButton> ().state = UIButtonColor.State.Disabled;
                this.gameObject.GetComponent<UIButton> ().enabled = false;
            }
        }

        if (LevelSelectButton.buttonShowingPlayButton == levelName) {
            playButton.GetComponent<UISprite>().alpha = 1;
        } else {
            if(LevelList.isLevelUnlocked(Level.currentChapter, levelName)) {
                playButton.GetComponent<UISprite>().alpha = 0;
            }
        }
    }

    /// <summary>
    /// Clicks on locked levels do nothing, and any click on an unlocked level cancels LevelSelect's
    /// automatic chapter step.
    /// </summary>
    void OnClick() {
        checkOnce = true;

        if (LevelList.isLevelUnlocked (Level.currentChapter, levelName)) {
            buttonEnabled = true;
        } else {
            buttonEnabled = false;
        }

        if (buttonEnabled) {
            string state = Level.currentChapter + ".lv" + levelName;
            LevelSelect.isGoingToNextChapter = false;
            
            if (levelName == buttonShowingPlayButton ) {
                // Turning off every collider under the UI root stops further clicks while the
                // scene loads.
                foreach (Collider col in UIRoot.GetComponentsInChildren<Collider>())
                {
                    col.enabled = false;
                }
                
                LevelSelectButton.buttonShowingPlayButton = string.Empty;
                
                // click FIRST button starts the game, loads the intro, and sets chapter 1
                if (gameObject.name == "Button 01" && Level.currentChapter == "ch01") {
                    Loader.loadScene("Intro");    
                } else {
                    Loader.loadLevel(levelName);                
                }
                

                // supports gamepads:
                Common.gamepadSubmitKey = cam.GetComponent<UICamera>().submitKey1;
                // The previous key survives in Common.gamepadSubmitKey after the camera's copy is
                // zeroed.
                cam.GetComponent<UICamera>().submitKey1 = 0;
            } else {
                label.GetComponent<UILabel> ().alpha = 0;
                playButton.GetComponent<UISprite>().enabled = true;
                
                LevelSelectButton.buttonShowingPlayButton = levelName;
                
                // The best time is shown with an apostrophe separator, e.g. 23.5 becomes "23'50";
                // no time, including float.MaxValue, shows "00'00".
                float gameCenterTime = GamingNetworkHandler.getLevelTime("LevelTime_" + state);
                // value if not login
                if(gameCenterTime == float.MaxValue) { gameCenterTime = 0; }
                string formatted = string.Format(CultureInfo.InvariantCulture, "{0:00.00}", gameCenterTime);
                string levelViewTimeFormatted = formatted.Replace(".", "'");
                LevelTimeRecord.GetComponent<UILabel>().text = levelViewTimeFormatted;
                
                LevelClock.GetComponent<UISprite>().alpha = 1;
                
                // state already has the "chapter.lvNN" form that LevelList stores as a name, so
                // "ch02.lv03" gives 20, shown as "20'00".
                string formatted2 = string.Format(CultureInfo.InvariantCulture, "{0:00.00}", LevelList.getLevelGoalTime(Level.currentChapter, state));
                string levelTrophyViewTimeFormatted = formatted2.Replace(".", "'");
                LevelTimeTrophyRecord.GetComponent<UILabel>().text = levelTrophyViewTimeFormatted;
            }
        }

    }

}
