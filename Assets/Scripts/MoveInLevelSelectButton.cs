/*
 * On click, clears the record labels, hides the clock, resets LevelSelect state and moves the
 * level select menu in moveDirection. The button named Button World Type also turns 180 degrees
 * around x on each click and swaps its arrow sprite, and negativeFlag records which way it faces.
 */
using UnityEngine;

public class MoveInLevelSelectButton : MonoBehaviour
{
	public Dir moveDirection;
    public GameObject LevelTimeRecord;
    public GameObject LevelTimeTrophyRecord;
    private GameObject LevelClock;
	
	private bool negativeFlag = false;
	
	private void Awake ()
	{
        LevelClock = GameObject.Find("LevelClock");
    }

    void Start()
    {
        // Without leaderboards this button is moved to a fixed local position.
        if (this.gameObject.name == "Button World Type" && !Common.isUsingLeaderboards)
        {
            this.transform.localPosition = new Vector3(80, -22, -30);
        }

        // A chapter name that contains a minus sign starts the button turned over with
        // negativeFlag set, so the first click turns it back.
        if (this.gameObject.name == "Button World Type" && Level.currentChapter.Contains("-"))
        {
            this.transform.eulerAngles += 180 * Vector3.right;
			negativeFlag = true;
            this.gameObject.GetComponentInChildren<UISprite>().spriteName = "Arrow_noPress";
            this.gameObject.GetComponentInChildren<UIButton>().normalSprite = "Arrow_noPress";
        }
    }
	
	private void OnClick()
	{
        LevelSelect.isGoingToNextChapter = false;
        LevelTimeRecord.GetComponent<UILabel>().text = string.Empty;
        LevelTimeTrophyRecord.GetComponent<UILabel>().text = string.Empty;
        LevelClock.GetComponent<UISprite>().alpha = 0;
        LevelSelect.Instance.menuMove(moveDirection);
        LevelSelectButton.buttonShowingPlayButton = string.Empty;

        if(this.gameObject.name == "Button World Type")
        {
            this.transform.eulerAngles += 180 * Vector3.right;

            // The flag still holds the state from before this click: when set, the button was
            // turned over and now shows the down arrow as it turns back.
            if (negativeFlag)
            {
                this.gameObject.GetComponentInChildren<UISprite>().spriteName = "arrow_down";
                this.gameObject.GetComponentInChildren<UIButton>().normalSprite = "arrow_down";
            }
            else
            {
                this.gameObject.GetComponentInChildren<UISprite>().spriteName = "Arrow_noPress";
                this.gameObject.GetComponentInChildren<UIButton>().normalSprite = "Arrow_noPress";
            }

            negativeFlag = !negativeFlag;
        }
	}
}
