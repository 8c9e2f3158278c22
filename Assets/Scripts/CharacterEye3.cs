using UnityEngine;

/// <summary>
/// Eye sprite 3 of the character; its blink script sets blinkTypeHelper when a blink starts, and
/// CharacterSpriteEyes clears it.
/// </summary>
public class CharacterEye3 : MonoBehaviour {
	public static bool blinkTypeHelper=false;
}
