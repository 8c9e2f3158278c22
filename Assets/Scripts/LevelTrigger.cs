/*
 * Runs an object that reacts when triggered. trigger() sets the triggered state, records the time,
 * disables the collider and plays triggeredAnimation on triggers once. While triggered, Update
 * eases the object toward movesTo on x and y and, after timeToDeactivateAfterTriggered seconds,
 * plays its own trigger clip once. If respawns is set, reset() runs respawnTime seconds after the
 * trigger and restores the object through SpawnReset.
 */
using UnityEngine;

public class LevelTrigger : MonoBehaviour
{
	public GameObject triggers;
    public GameObject movesTo;
    public string triggeredAnimation;
    public bool triggered;
    public float triggeredTime;
    /// <summary>
    /// SmoothDamp's running velocity for x and y; z is left as it is.
    /// </summary>
    private Vector2	velocity;
    public bool respawns;
    private bool animationPlayed;
    private bool triggerAnimationPlayed;

	public float smoothTime = 0.5f;
    public float timeToDeactivateAfterTriggered = 1.5f;
    public float respawnTime = 4f;
    public bool soundEnabled = true;
    
	private void Awake()
	{
        
	}

	private void Update()
	{
		if(triggered)
		{
            if (movesTo != null)
            {
                transform.position = new Vector3(
                    Mathf.SmoothDamp(transform.position.x, movesTo.transform.position.x, ref velocity.x, smoothTime),
                    Mathf.SmoothDamp(transform.position.y, movesTo.transform.position.y, ref velocity.y, smoothTime),
                    transform.position.z
                    );
            }
            
            // With the defaults this fires 1.5 seconds after trigger(), before the respawn at 4
            // seconds.
            if (Time.time > triggeredTime + timeToDeactivateAfterTriggered && !triggerAnimationPlayed)
            {
                gameObject.animation["trigger"].speed = 1;
                gameObject.animation.Play("trigger");
                triggerAnimationPlayed = true;
            }
        }

        if (respawns && Time.time > triggeredTime + respawnTime && triggered)
        {
            reset();
        }
    }
	
	public void trigger()
	{
		triggered = true;
        triggeredTime = Time.time;
        collider.enabled = false;

        // Stops a second play of the clip while triggered; reset clears the flag.
        if (!animationPlayed)
        {
            triggers.animation.Play(triggeredAnimation);
            animationPlayed = true;
        }
	}
    
    public void reset()
    {
        GetComponent<SpawnReset>().stopAnimation();
        GetComponent<SpawnReset>().resetAnimation();
        GetComponent<SpawnReset>().resetTransform();
        gameObject.collider.enabled = true;
        triggered = false;
        animationPlayed = false;
        triggerAnimationPlayed = false;
        // Played backward from its end, so the trigger clip rewinds to its start.
        gameObject.animation["trigger"].speed = -1;
        gameObject.animation["trigger"].time = gameObject.animation["trigger"].length;
        gameObject.animation.Play("trigger");
    }
}
