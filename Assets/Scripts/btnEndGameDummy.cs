/*
 * Relays clicks and presses as OnClick and OnPress(true) messages to the NextLevel object.
 */
using UnityEngine;

public class btnEndGameDummy : MonoBehaviour
{
	public GameObject NextLevel;
	
	void OnClick(){
		NextLevel.SendMessage("OnClick");
	}
	void OnPress(){
		NextLevel.SendMessage("OnPress", true);
	}
}
