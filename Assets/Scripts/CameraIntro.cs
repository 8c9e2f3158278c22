/*
 * Scripts the intro camera as three one-shot cues timed against Time.time, each retargeting the
 * IntroCameraFollow on this object. Past timeTargetGoalArea it eases toward goalArea with damping
 * 3; past timeTargetCharacter it switches to character with damping 4; past timeSmoothFollowFalse
 * it stops easing and snaps. Each flag lets its cue fire only once, and if several thresholds pass
 * in one frame, the later block's settings win.
 */
using UnityEngine;

public class CameraIntro : MonoBehaviour
{
	public GameObject goalArea;
	public GameObject character;		
	public float timeTargetGoalArea;
	public float timeTargetCharacter;
	public float timeSmoothFollowFalse;
    public float zDistance1 = 0;
    public float zDistance2 = 0;
    public float zDistance3 = 0;
	private bool cameraFlag1 = true;
	private bool cameraFlag2 = true;
	private bool cameraFlag3 = true;
	
	void Update ()
	{
		if(Time.time > timeTargetGoalArea && cameraFlag1)
		{
			Debug.Log("camera 1");
			cameraFlag1 = false;
			gameObject.GetComponent<IntroCameraFollow>().smoothDamping = 3.0f;
			gameObject.GetComponent<IntroCameraFollow>().smoothFollow = true;
			gameObject.GetComponent<IntroCameraFollow>().target = goalArea;
            gameObject.GetComponent<IntroCameraFollow>().zDistance = zDistance1;
		}	
		
		if(Time.time > timeTargetCharacter && cameraFlag2)
		{
			Debug.Log("camera 2");
			cameraFlag2 = false;			
			gameObject.GetComponent<IntroCameraFollow>().smoothDamping = 4.0f;
			gameObject.GetComponent<IntroCameraFollow>().target = character;
            gameObject.GetComponent<IntroCameraFollow>().zDistance = zDistance2;
		}

		if(Time.time > timeSmoothFollowFalse && cameraFlag3)
		{
			Debug.Log("camera 3");
			cameraFlag3 = false;
			gameObject.GetComponent<IntroCameraFollow>().smoothFollow = false;
            gameObject.GetComponent<IntroCameraFollow>().zDistance = zDistance3;
		}
	}
}
