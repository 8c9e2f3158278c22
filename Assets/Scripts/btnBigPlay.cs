/*
 * Forwards each click as an OnClick message to the object in btnPause.
 */
using UnityEngine;

public class btnBigPlay : MonoBehaviour
{
	public GameObject btnPause;
	
	void OnClick(){
		btnPause.SendMessage("OnClick");
	}
}
