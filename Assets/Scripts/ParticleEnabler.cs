/*
 * Registers its GameObject with Level.levelInstance as a particle emitter at Start.
 */
using UnityEngine;

public class ParticleEnabler : MonoBehaviour
{

	void Start()
	{
		Level.levelInstance.addParticleEmitter(gameObject);
	}
	
}
