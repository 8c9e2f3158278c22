/*
 * Each instance watches one life icon, named "life" plus its life index, and eases the icon's fill
 * toward 0 once Player3D.lives drops below that index, or back toward 1 otherwise.
 */
using UnityEngine;

public class Life : MonoBehaviour 
{
	GameObject lifeObject;
	public int life;
	public float smooth = 10;
	
	void Start ()
	{
		lifeObject = GameObject.Find("life"+life);
	}
	
	void Update ()
	{
		checkPlayerLives ();
	}
	
	void checkPlayerLives ()
	{
		if(Player3D.lives < life)
		{
			// With smooth 10 and a 0.02 s frame, each frame closes 20% of the remaining gap.
			lifeObject.GetComponent<UISprite> ().fillAmount = Mathf.Lerp (lifeObject.GetComponent<UISprite> ().fillAmount, 0, Time.deltaTime * smooth);	
		} 
		else 
		{
			lifeObject.GetComponent<UISprite> ().fillAmount = Mathf.Lerp (lifeObject.GetComponent<UISprite> ().fillAmount, 1, Time.deltaTime * smooth);			
		}
	}
}
