/*
 * Slides the platform along x, reversing direction every timeMoving seconds, and moves character
 * by the same step while a collision is in progress.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
	public GameObject character;
    public float platformSpeed;
    public float timeMoving;
    bool isMovingRight = true;
    bool isMovingCharacter = false;
    float lastSwitchTime;
	
	private void Update ()
	{
        if (isMovingRight)
        {
            // platformSpeed is added once per frame without Time.deltaTime, so the distance
            // covered depends on the frame rate.
            transform.position += new Vector3(platformSpeed, 0, 0);
        }
        else
        {
            transform.position += new Vector3(-platformSpeed, 0, 0);
        }

        if (isMovingCharacter)
        {
            if (isMovingRight)
            {
                character.transform.position += new Vector3(platformSpeed, 0, 0);
            }
            else
            {
                character.transform.position += new Vector3(-platformSpeed, 0, 0);
            }
        }

        if (Time.time > lastSwitchTime + timeMoving)
        {
            lastSwitchTime = Time.time;
            directionSwitch();
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Any collision sets this, not only one with the character, and any exit clears it.
        isMovingCharacter = true;
    }

    private void OnCollisionExit(Collision collision)
    {
        isMovingCharacter = false;
    }

    private void directionSwitch()
    {
        isMovingRight = !isMovingRight;
    }
}
