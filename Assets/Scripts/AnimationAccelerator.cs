using UnityEngine;

/// <summary>
/// Plays this object's animation a little faster each time it starts again, so a hint that keeps
/// coming back hurries up; resetCounts brings it back to normal speed.
/// </summary>
public class AnimationAccelerator : MonoBehaviour {
	public float speedStep = 0.25f;
	public float maxSpeed = 2f;
	int counts;
	bool wasPlaying;

	void Update () {
		if (animation.isPlaying && !wasPlaying) {
			counts++;
			setSpeed(Mathf.Min(1f + (counts - 1) * speedStep, maxSpeed));
		}
		wasPlaying = animation.isPlaying;
	}

	public void resetCounts () {
		counts = 0;
		wasPlaying = false;
		setSpeed(1f);
	}

	void setSpeed (float speed) {
		foreach (AnimationState state in animation) {
			state.speed = speed;
		}
	}
}
