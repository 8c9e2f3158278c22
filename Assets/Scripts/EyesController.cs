/*
 * Points the eye follower at the player and passes on the starting eye direction, once at start.
 */
using UnityEngine;

public class EyesController : MonoBehaviour {
	public GameObject prefab;

	public Vector3 differentialEyesPosition = new Vector3(0.98388f, -0.85057f, 2.0f);

	public Dir startingEyesDirection;

	void Start() {

		GameObject eyes = GameObject.Find("CharacterFollowerForEyes");
		eyes.GetComponent<FollowObject>().toFollow = Player3D.instance.gameObject;
		eyes.GetComponentInChildren<CharacterSpriteEyes>().startingEyesDirection = startingEyesDirection;

		// Only this component is destroyed; its GameObject stays.
		Destroy(this);
	}
}
