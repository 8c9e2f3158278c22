/*
 * hurtEvent spawns the hurt particle prefab at hurtPosition and starts a brief white CameraFade.
 */
using UnityEngine;

public class IntroHurt : MonoBehaviour
{		
	public GameObject hurtPSPrefab;
	public GameObject hurtPosition;
		
	public void hurtEvent()
	{
		Instantiate(hurtPSPrefab, hurtPosition.transform.position, Quaternion.identity);			
		CameraFade.StartAlphaFade(Color.white, true, 0.001f, 0.1f);        		
	}
}
