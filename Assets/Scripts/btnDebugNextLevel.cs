/*
 * On click, moves the Character object to the Goal Area position; both objects are looked up once
 * in Awake.
 */
using UnityEngine;

public class btnDebugNextLevel : MonoBehaviour
{
	GameObject character;
	GameObject portal;
	
	void Awake(){
		character = GameObject.Find("Character");
		portal = GameObject.Find("Goal Area");
	}
	
	void OnClick(){
		character.transform.position = portal.transform.position;
	}
}
