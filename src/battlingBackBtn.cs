/*
 * A GUITexture button that, once pressed and released, opens a window with Continue and Exit
 * buttons. Start sizes the skin font, the content offset and three rects from screen fractions.
 * The mouse handlers swap the tint, spawn a click sound and set click. While click is true, OnGUI
 * draws the window each frame and removes any battleModeSelect clone, remembering that it did.
 * Continue clears click, plays a confirm sound and respawns that prefab if it was removed, while
 * Exit loads scene index 1.
 */
using UnityEngine;

public class battlingBackBtn : MonoBehaviour {
	public GameObject confirmSoundBox,clickSoundBox;
	public bool click = false;

//fields for window
	public Color color, clickColor;
	public Rect windowRect;
	public GUISkin skin;
	public float windowX, windowY,windowWidth, windowHeight;
	public float fontSize;
	public float contentOffset;
	public float continueButtonX, continueButtonY,continueButtonWidth, continueButtonHeight;
	public float exitButtonX, exitButtonY,exitButtonWidth, exitButtonHeight;

	public GameObject gameLogicGameObject;
	public GameObject battleModeSelectGameObject;
	public Transform battleModeSelectPrefab;
	/// <summary>
	/// Set when OnGUI removes the battleModeSelect clone and cleared when Continue respawns it, so
	/// the prefab is recreated at most once per removal.
	/// </summary>
	public bool battleModeSelectDestroyed = false;//disable quit btn
//SINGLEMODE
	public Rect windowsRect;
	public Rect continueButtonRect;
	public Rect exitButtonRect;

	// Use this for initialization
	void Start () {
		// Saves the resting tint so OnMouseUp can restore it after clickColor is applied.
		color = gameObject.guiTexture.color;
		
		// fontSize and contentOffset are fractions of screen width; for example, 0.03 on an
		// 800-pixel-wide screen gives 24-point text.
		skin.button.fontSize = (int)(Screen.width * fontSize);
		float offsetY=(Screen.width * contentOffset);
		Vector2 buttonOffset=skin.button.contentOffset;
		buttonOffset.y=offsetY;
		skin.button.contentOffset=buttonOffset;
		
		//SINGLEMODE
		windowsRect.x = Screen.width * windowX;
		// x and width scale by screen width, y and height by screen height; for example, windowX
		// 0.25 at 800 wide puts the window at x 200.
		windowsRect.y = Screen.height * windowY;
		windowsRect.width = Screen.width * windowWidth;
		windowsRect.height = Screen.height * windowHeight;
		
		// These rects sit inside GUI.Window, so they are measured from the window's top-left
		// corner, not from the screen's.
		continueButtonRect.x = Screen.width * continueButtonX;
		continueButtonRect.y = Screen.height * continueButtonY;
		continueButtonRect.width = Screen.width * continueButtonWidth;
		continueButtonRect.height = Screen.height * continueButtonHeight;
			//exit
		exitButtonRect.x =Screen.width * exitButtonX;
		exitButtonRect.y = Screen.height * exitButtonY;
		exitButtonRect.width = Screen.width * exitButtonWidth;
		exitButtonRect.height = Screen.height * exitButtonHeight;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		Instantiate (clickSoundBox,new Vector3(0,0,0),Quaternion.identity);
		gameObject.guiTexture.color = clickColor;
	}
	void OnMouseUp()
	{
		gameObject.guiTexture.color = color;
		// click stays true until Continue resets it, which keeps the window open across frames.
		setClick (true);
	}
	
	void OnGUI()
	{
		if (getClick ()) {
		
		//disable quit btn
			if (GameObject.Find("battleModeSelect(Clone)")!=null) {
				battleModeSelectGameObject=GameObject.Find("battleModeSelect(Clone)");
				battleModeSelectDestroyed=true;
				Destroy(battleModeSelectGameObject);
			}
		
			// The skin is assigned before GUI.Window so the window and its buttons use the scaled
			// font and offset.
			GUI.skin = skin;

			//SINGLEMODE
			windowRect = GUI.Window(0, windowsRect, backContain, "");

		}
	}

	public void setClick(bool input)
	{
		click = input;
	}

	public bool getClick()
	{
		return click;
	}
	//SINGLEMODE
	void backContain(int windowID)
	{
		if (GUI.Button(continueButtonRect,"Continue"))
		{
			Instantiate (confirmSoundBox,new Vector3(0,0,0),Quaternion.identity);
			setClick(false);
			//bring back disable quit btn
			if(battleModeSelectDestroyed==true)
			{
				// The clone is recreated only if this button removed it, so a second copy is never
				// added.
				Instantiate(battleModeSelectPrefab,new Vector3(0.5f,0.5f,0),Quaternion.identity);
				battleModeSelectDestroyed=false;

			}
			
		}

		if (GUI.Button(exitButtonRect,"Exit"))
		{
			Application.LoadLevel(1);
		}
	}
}
