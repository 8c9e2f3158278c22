/*
 * Keeps a static reference to the instance that last ran Awake, so setlifeBonusColor can show its
 * sprite full for true or empty for false.
 */
using UnityEngine;

public class LifeBonus : MonoBehaviour {
	
	UISprite sprite;
	public Color green;
	public Color red;
	public static LifeBonus lifeBonus;
	
	void Awake () {
		lifeBonus = this;
	}
	
	void Start () {
		sprite = lifeBonus.GetComponent<UISprite> ();
	}
	
	public static void setlifeBonusColor(bool isGreen){
		if(isGreen){
			lifeBonus.GetComponent<UISprite>().fillAmount=1;
		}else{
			lifeBonus.GetComponent<UISprite>().fillAmount=0;
		}
	}
}
