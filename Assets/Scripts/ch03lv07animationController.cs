/*
 * Plays the wall A clip on this object and the wall B clip together, once the frame count passes
 * the last reset frame plus framesToBegin times position. StopAnimations stops both clips, sets
 * each to one second in and puts wall B back at its start position, except on its first call.
 */
using UnityEngine;

public class ch03lv07animationController : MonoBehaviour
{
    public GameObject WallB;
	public int framesToBegin;
    public int position;
    public bool runAnimation = true;
	
    private bool firstRun = true;
    private float animationTimeAdjustment = 1f;
    private int frameAnimationPlayed;
    private Vector3 wallBspawnPosition;

    private void Start()
    {
        wallBspawnPosition = WallB.transform.localPosition;
    }

    private void Update()
	{
        // With framesToBegin 10 and position 3, the walls start 30 frames after the recorded
        // frame.
        if (runAnimation && Time.frameCount > frameAnimationPlayed + framesToBegin * position)
        {
            PlayAnimation();
            runAnimation = false;
        }
    }

    void PlayAnimation()
    {
        this.gameObject.animation.Play("ch03lv07 Wall A");
        WallB.animation.Play("ch03lv07 Wall B");
    }

    public void StopAnimations()
    {
        // The first call does nothing but clear the flag.
        if (firstRun)
        {
            firstRun = false;
        }
        else
        {
            frameAnimationPlayed = Time.frameCount;
            this.gameObject.animation.Stop();
            WallB.animation.Stop();
            WallB.transform.localPosition = wallBspawnPosition;
            this.gameObject.animation["ch03lv07 Wall A"].time = animationTimeAdjustment;
            WallB.animation["ch03lv07 Wall B"].time = animationTimeAdjustment;
        }
    }
}
