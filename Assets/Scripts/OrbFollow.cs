/*
 * In LateUpdate, while setFollow(true) is in effect, eases this object toward the object named
 * Character on x and y; z is left unchanged.
 */
using UnityEngine;

public class OrbFollow : MonoBehaviour
{
	public float smoothTime;
	private Transform target;
	private Transform thisTransform;
    private Vector2 velocity;
    private bool isFollowing = false;
	
	void Start()
	{
		thisTransform = transform;
	}
	
	void Awake()
	{
		// Looked up in Awake, so Character must exist when this wakes.
		target = GameObject.Find("Character").transform;
	}
	
	void LateUpdate()
	{
        if (isFollowing)
        {
            thisTransform.position = new Vector3(
                   Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime),
                   Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime),
                   thisTransform.position.z);

        }
    }

    public void setFollow(bool isFollowing)
    {
        this.isFollowing = isFollowing;
    }

    public bool getFollow()
    {
        return isFollowing;
    }

    public void setSmoothTime(float stime)
    {
        // Stores a tenth of the given value: setSmoothTime(5) gives 0.5 seconds.
        smoothTime = stime / 10;
    }
}
