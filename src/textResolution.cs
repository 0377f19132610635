/*
 * Keeps this GUIText's font size and pixel offset proportional to the screen. It recalculates them
 * in Start and in every Update, so resolution changes are followed.
 */
using UnityEngine;

[System.Serializable]
public class textResolution : MonoBehaviour
{
	public float fontSize;
	public float x;
	public float y;
	
	public void Start()
	{
		// The font scales with screen width, while the vertical offset uses height: fontSize 0.04
		// at 1000 pixels wide gives 40.
		gameObject.guiText.fontSize =  (int)(Screen.width * fontSize);
		Vector2 offset =  gameObject.guiText.pixelOffset;
		offset.x =  (Screen.width * x);
		offset.y =  (Screen.height * y);
		gameObject.guiText.pixelOffset =  offset;
	}
	
	public void Update()
	{
		gameObject.guiText.fontSize =  (int)(Screen.width * fontSize);
		Vector2 offset =  gameObject.guiText.pixelOffset;
		offset.x =  (Screen.width * x);
		offset.y =  (Screen.height * y);
		gameObject.guiText.pixelOffset =  offset;
	}
	
}
