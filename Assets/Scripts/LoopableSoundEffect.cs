/*
 * Registers its AudioSource with Level.levelInstance at Start, then removes only this component.
 */
using UnityEngine;

[AddComponentMenu("General/Initialization/Loopable Sound Effect")]
public class LoopableSoundEffect : MonoBehaviour
{
	void Start ()
	{
		Level.levelInstance.addLoopeableSoundEffect(GetComponent<AudioSource>());
		Destroy(this);
		
	}
}
