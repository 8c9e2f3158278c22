/*
 * Tints the object through lifeColors, one entry per hit, and destroys it once the hit count
 * equals the number of colors.
 */
using UnityEngine;

public class Breakable : MonoBehaviour
{
	public Color[] lifeColors;
	
	private int currentHits;
	
	void Start(){
		currentHits=0;
		gameObject.renderer.material.color = lifeColors[0];
	}
	
	public void hit (){
		if((currentHits+=1)==lifeColors.Length){
			breakObject();
		}else{
			gameObject.renderer.material.color = lifeColors[currentHits];
		}
	}
	
	public void breakObject (){
		Destroy(gameObject);
	}
}
