/*
 * Pulls rigidbodies inside the trigger toward pullPosition or along its up axis, once every
 * applyForceInSeconds, but only while the static suck flag is set and the game is not paused. The
 * force is power, either unscaled or divided by the vertical distance to the body or by a root of
 * it. Common.isInsideVent is set while a body is pulled and cleared when a collider leaves.
 */
using UnityEngine;

public class GoalSuctioner : MonoBehaviour
{
	public float power = 500.0F;
    /// <summary>
    /// Static, so one flag gates every suctioner; each Awake sets it back to false, so something
    /// must set it after the scene loads.
    /// </summary>
    public static bool suck = false;
	public float applyForceInSeconds = 1f;
    public enum PullType
    {
        CENTER,
        UP
    }
    public enum ForceType
    {
        CONSTANT,
        BY_COEFICIENT,
        QUADRATIC,
        EXPONENTIAL
    }
    public PullType pullType = PullType.UP;
    public Transform pullPosition;
    public ForceType forceType;
	private float currentElapsedTime = 0;

    public bool isPortal;

    private void Awake()
    {
        suck = false;
    }

	void OnTriggerStay(Collider other)
	{
		if (suck && currentElapsedTime >= applyForceInSeconds && !Common.isPaused)
		{
            Common.isInsideVent = true;
            // Only the vertical gap sets the falloff, even in CENTER mode. With a gap of 4,
            // BY_COEFICIENT divides power by 4, QUADRATIC by 2 and EXPONENTIAL by about 1.59.
            float distToCharacter = Mathf.Abs(pullPosition.position.y - other.rigidbody.position.y);

            Vector3 vForce;
            switch (pullType)
            {
                case GoalSuctioner.PullType.CENTER:
                    vForce = (pullPosition.position - other.rigidbody.position).normalized;
                    break;
                case GoalSuctioner.PullType.UP:
                default:
                    // UP pushes along pullPosition's up axis wherever the body is.
                    vForce = pullPosition.up;
                    break;
            }

            switch (forceType)
            {
                case GoalSuctioner.ForceType.CONSTANT:
                    other.rigidbody.AddForce(vForce * power);
                    break;
                case GoalSuctioner.ForceType.BY_COEFICIENT:
                    other.rigidbody.AddForce(vForce * power / distToCharacter);
                    break;
                case GoalSuctioner.ForceType.QUADRATIC:
                    other.rigidbody.AddForce(vForce * power / Mathf.Sqrt(distToCharacter));
                    break;
                case GoalSuctioner.ForceType.EXPONENTIAL:
                    other.rigidbody.AddForce(vForce * power / Mathf.Pow(distToCharacter, 1f / 3f));
                    break;
                default:
                    break;
            }

			currentElapsedTime = 0;
		}
    }

    private void OnTriggerExit()
    {
        // Cleared when any collider leaves, not only the one that set it.
        Common.isInsideVent = false;
    }

    void Update()
	{
        currentElapsedTime += Time.deltaTime;
    }
}
