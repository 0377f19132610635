/*
 * In Awake, sizes and places another object's GUITexture, using x, y, width and height as
 * fractions of the screen size.
 */
using UnityEngine;

[System.Serializable]
public class resolution : MonoBehaviour
{
	public GameObject texture;
	public float x;
	public float y;
	public float width;
	public float height;
	
	public void Awake()
	{
		texture.guiTexture.pixelInset =  new Rect(Screen.width * x, Screen.height * y, Screen.width * width, Screen.height * height);
	}
	
	public void Update()
	{
	}
	
}
