/*
 * Holds two object references set in the editor; no behaviour.
 */
using UnityEngine;

public class GoalSize : MonoBehaviour
{
	public GameObject goalSize;
	public GameObject goalHalo;
	

}
