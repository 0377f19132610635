/*
 * Sizes the loading background to fill the screen and scales the logo to it, then asks for the
 * "gameWorld" scene on the first Update. The flag keeps that from being asked for again on later
 * frames.
 */
using UnityEngine;

[System.Serializable]
public class gameLoadingResolution : MonoBehaviour
{
	public GameObject gameLoadingBackground;
	public GameObject gameLoadingLogo;
	public bool loadNextLevel;
	// Use this for initialization
	public void Start ()
	{
		// Integer division centers the background: 1280×720 gives an inset of (-640, -360, 1280,
		// 720).
		gameLoadingBackground.guiTexture.pixelInset = new Rect(Screen.width/-2,Screen.height/-2,Screen.width,Screen.height);
		gameLoadingLogo.guiTexture.pixelInset = new Rect(Screen.width/-1.95f,Screen.height/-2,Screen.width/2.3f,Screen.height/8);
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(loadNextLevel==false)
		{
			Application.LoadLevel("gameWorld");
			loadNextLevel=true;
		}
	}
}
