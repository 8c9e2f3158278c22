/*
 * Dims this sprite to 0.4 alpha unless Level.currentChapter equals circleChapterName, in which
 * case it is fully opaque.
 */
using UnityEngine;

public class circleChapter : MonoBehaviour
{
    public string circleChapterName;
	
	private void Update ()
	{
        if (Level.currentChapter != circleChapterName)
        {
            gameObject.GetComponent<UISprite>().alpha = 0.4f;
        }
        else
        {
            gameObject.GetComponent<UISprite>().alpha = 1;
        }
    }
}
