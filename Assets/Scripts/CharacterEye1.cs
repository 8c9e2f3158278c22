using UnityEngine;

/// <summary>
/// Eye sprite 1 of the character; its blink script sets blinkTypeHelper when a blink starts, and
/// CharacterSpriteEyes clears it.
/// </summary>
public class CharacterEye1 : MonoBehaviour {
	public static bool blinkTypeHelper=false;
}
