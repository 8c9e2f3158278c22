/// <summary>
/// How a touch device is played: on-screen keys, tilt, or jump buttons only.
/// </summary>
public enum TouchType
{
	touchKeys,
	tilt,
	jump,
	//the tutorial's name for the on-screen keys
	onScreenButtons = touchKeys
}
