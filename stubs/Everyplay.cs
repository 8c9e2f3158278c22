// Stand-in for the Everyplay recording service: it keeps the recording state and the metadata,
// and logs what it plays.
using System.Collections.Generic;
using UnityEngine;

public class Everyplay
{
	public static bool isRecording;
	public static bool hasRecording;
	public static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();
	public static readonly EveryplayInstance SharedInstance = new EveryplayInstance();

	/// <summary>
	/// Always true in this stub, unlike the Everyplay SDK, where it reports whether the device can
	/// record.
	/// </summary>
	public static bool IsSupported() { return true; }
	public static void StartRecording() { isRecording = true; metadata.Clear(); Debug.Log("Everyplay recording"); }
	public static void StopRecording()
	{
		if (isRecording) hasRecording = true;
		isRecording = false;
	}
	public static void SetMetadata(string key, object value) { metadata[key] = value; }
	public static void PlayLastRecording()
	{
		if (hasRecording) Debug.Log("Everyplay playing the last recording " + string.Join(" ", metadata));
	}
}

public class EveryplayInstance
{
	public void PlayLastRecording() { Everyplay.PlayLastRecording(); }
}
