// Stand-in for the community CameraFade script: a timed fade of the screen overlay colour. After
// its delay it runs the optional second action, fades over its duration in game time (in: from
// covered to clear, out: from clear to covered), then runs the finish action.
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	static CameraFade current;
	Color color, overlay = Color.clear;
	bool isFadeIn, fading, delayDone;
	float duration, delay, elapsed;
	Action onFadeFinish, afterDelay;

	/// <summary>What covers the screen now.</summary>
	public static Color screenOverlayColor { get { return instance.overlay; } }

	static CameraFade instance
	{
		get
		{
			if (current == null) current = new GameObject("CameraFade").AddComponent<CameraFade>();
			return current;
		}
	}

	public static void SetScreenOverlayColor(Color newColor) { instance.overlay = newColor; }

	public static void StartAlphaFade(Color newColor, bool isFadeIn, float duration) { StartAlphaFade(newColor, isFadeIn, duration, 0, null, null); }
	public static void StartAlphaFade(Color newColor, bool isFadeIn, float duration, float delay) { StartAlphaFade(newColor, isFadeIn, duration, delay, null, null); }
	public static void StartAlphaFade(Color newColor, bool isFadeIn, float duration, float delay, Action onFadeFinish) { StartAlphaFade(newColor, isFadeIn, duration, delay, onFadeFinish, null); }
	public static void StartAlphaFade(Color newColor, bool isFadeIn, float duration, float delay, Action onFadeFinish, Action afterDelay)
	{
		CameraFade f = instance;
		f.color = newColor; f.isFadeIn = isFadeIn; f.duration = duration; f.delay = delay;
		f.onFadeFinish = onFadeFinish; f.afterDelay = afterDelay;
		f.elapsed = 0; f.delayDone = false; f.fading = true;
		if (isFadeIn) f.Show(0);
	}

	void Show(float t)
	{
		overlay = new Color(color.r, color.g, color.b, color.a * (isFadeIn ? 1 - t : t));
	}

	void Update()
	{
		if (!fading) return;
		elapsed += Time.deltaTime;
		if (!delayDone && elapsed >= delay)
		{
			delayDone = true;
			if (afterDelay != null) afterDelay();
		}
		if (!delayDone) return;
		float t = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1;
		Show(t);
		if (t >= 1)
		{
			fading = false;
			if (onFadeFinish != null) onFadeFinish();
		}
	}
}
