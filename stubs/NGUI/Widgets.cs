// Stand-in for the NGUI user interface plug-in: widgets, labels, sprites, panels and buttons keep
// the values set on them; the selection and key handling live in UICamera.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1;
}

public class UIDrawCall
{
	public enum Clipping { None, AlphaClip, SoftClip }
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1;
	public UIDrawCall.Clipping clipping;
	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }
	public State state;
	public void OnHover(bool isOver) { state = isOver ? State.Hover : State.Normal; }
}

public class UIButton : UIButtonColor
{
	public string normalSprite;
}

public class UIButtonScale : MonoBehaviour { }

public class UIKeyNavigation : MonoBehaviour
{
	public GameObject onUp, onDown, onLeft, onRight;
	public GameObject GetUp() { return onUp; }
	public GameObject GetDown() { return onDown; }
	public GameObject GetLeft() { return onLeft; }
	public GameObject GetRight() { return onRight; }
}

public class UIPlaySound : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }
	public Trigger trigger = Trigger.OnClick;
	public AudioClip audioClip;
	public float volume = 1, pitch = 1;
}

/// <summary>Sends the keys to the selected object: arrows and Tab as OnKey, submitKey1 as OnClick.</summary>
public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
	public static int currentTouchID = -1;
	public KeyCode submitKey1 = KeyCode.Return;
	static readonly KeyCode[] navigation = { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Tab };

	void Update()
	{
		if (selectedObject == null) return;
		currentTouchID = -100;
		foreach (KeyCode key in navigation.Where(Input.GetKeyDown))
			if (selectedObject != null) selectedObject.SendMessage("OnKey", key, SendMessageOptions.DontRequireReceiver);
		// This stub sends only OnClick, and does so on key press. NGUI's UICamera sends
		// OnPress(true) on press, then OnPress(false) and OnClick on release.
		if (submitKey1 != KeyCode.None && Input.GetKeyDown(submitKey1) && selectedObject != null)
			selectedObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		currentTouchID = -1;
	}
}

public class UIScrollView : MonoBehaviour
{
	public bool canMoveHorizontally = true, canMoveVertically;
}

/// <summary>Springs the panel above it so that the given child sits at the panel's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8;
	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		Vector3 offset = panel.cachedTransform.InverseTransformPoint(target.position);
		SpringPanel.Begin(panel.cachedGameObject, panel.cachedTransform.localPosition - offset, springStrength);
	}
}

/// <summary>Moves a panel to its target position over frames.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
		if ((transform.localPosition - target).magnitude < 0.01f) { transform.localPosition = target; enabled = false; }
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { if (go) go.SetActive(state); }
	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go.transform; t != null; t = t.parent) { T c = t.GetComponent<T>(); if (c != null) return c; }
		return null;
	}

	/// <summary>Plays the clip on the shared interface sound source, which lives across loads.</summary>
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		// This stub keeps its own persistent "NGUI Sound" object. NGUI instead plays through the
		// object that holds the scene's AudioListener.
		GameObject go = GameObject.Find("NGUI Sound");
		if (go == null)
		{
			go = new GameObject("NGUI Sound");
			go.AddComponent<AudioSource>();
			Object.DontDestroyOnLoad(go);
		}
		go.audio.pitch = pitch;
		go.audio.PlayOneShot(clip, volume);
		return go.audio;
	}
}
