/*
 * Finds the "Goal Ending" object on Awake so PlayGoalEndingParticles can start its particle
 * system.
 */
using UnityEngine;

public class GoalEndingParticles : MonoBehaviour
{
	private GameObject GoalEndingParticlesGameObject;	
	
	void Awake() 
	{
		GoalEndingParticlesGameObject = GameObject.Find("Goal Ending");
	}
	
	private void PlayGoalEndingParticles()
	{
		GoalEndingParticlesGameObject.particleSystem.Play();
	}
}
