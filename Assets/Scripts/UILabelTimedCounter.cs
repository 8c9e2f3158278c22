/*
 * Counts the label up from its current count to targetCount while isCounting is set. It adds one
 * step each time more than timePerCount seconds pass, calling onCount before each step, then
 * onCountEnd once the target is reached. reset returns the count to 0 and stops counting.
 */
using UnityEngine;

[RequireComponent (typeof (UILabel))]
public class UILabelTimedCounter : MonoBehaviour {
	public System.Action onCountEnd;
	public System.Action onCount;
	float currentTime;
	int currentCount;
	
	public float timePerCount;
	public int targetCount;
	public bool isCounting;
	// Update is called once per frame
	void Update () {
		if(!isCounting){
			return;
		}
		if(currentCount>=targetCount){
			isCounting = false;
			if(onCountEnd!=null){
				onCountEnd();
			}
			return;
		}
		currentTime+=Time.deltaTime;
		if(currentTime>timePerCount){
			if(onCount!=null){
				onCount();
			}
			currentCount++;
			GetComponent<UILabel>().text = currentCount.ToString();
			currentTime = 0;
		}
	}
	
	public void reset(){
		currentCount = 0;
		GetComponent<UILabel>().text = currentCount.ToString();
		isCounting = false;
	}
}
