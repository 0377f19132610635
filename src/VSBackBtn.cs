/*
 * A back button drawn as a GUITexture that opens a window offering Continue and Exit once it is
 * released. Start derives the skin's font size, the content offset and all three rectangles from
 * screen fractions, so it must run before OnGUI draws. Pressing the mouse tints the texture and
 * spawns a click sound. Releasing it restores the tint and sets click, which OnGUI checks on every
 * call to show the window through backContain. While the window is open, any battleModeSelect
 * clone is destroyed and remembered, so that Continue can recreate it once.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class VSBackBtn : MonoBehaviour
{
	public GameObject confirmSoundBox;
	public GameObject clickSoundBox;
	public bool click;
	public Color color;
	public Color clickColor;
	public Rect windowRect;
	public GUISkin skin;
	public float windowX;
	public float windowY;
	public float windowWidth;
	public float windowHeight;
	public float fontSize;
	public float contentOffset;
	public float continueButtonX;
	public float continueButtonY;
	public float continueButtonWidth;
	public float continueButtonHeight;
	public float exitButtonX;
	public float exitButtonY;
	public float exitButtonWidth;
	public float exitButtonHeight;
	public GameObject battleModeSelectGameObject;
	public Transform battleModeSelectPrefab;
	public bool battleModeSelectDestroyed;
	public Rect windowsRect;
	public Rect continueButtonRect;
	public Rect exitButtonRect;
	
	public void Start()
	{
		// Keeps the resting tint so that OnMouseUp can restore it after the click tint.
		this.color = this.gameObject.guiTexture.color;
		skin.button.fontSize = (int)(Screen.width * this.fontSize);
		Vector2 buttonOffset = skin.button.contentOffset;
		buttonOffset.y = Screen.width * this.contentOffset;
		skin.button.contentOffset = buttonOffset;
		// Each field is a fraction of the screen: windowX 0.25 on a 1280-wide screen puts the
		// window's left edge at x 320.
		this.windowsRect = new Rect(Screen.width * this.windowX, Screen.height * this.windowY, Screen.width * this.windowWidth, Screen.height * this.windowHeight);
		this.continueButtonRect = new Rect(Screen.width * this.continueButtonX, Screen.height * this.continueButtonY, Screen.width * this.continueButtonWidth, Screen.height * this.continueButtonHeight);
		this.exitButtonRect = new Rect(Screen.width * this.exitButtonX, Screen.height * this.exitButtonY, Screen.width * this.exitButtonWidth, Screen.height * this.exitButtonHeight);
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDown()
	{
		this.gameObject.guiTexture.color = this.clickColor;
		Instantiate(this.clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
	}
	
	public void OnMouseUp()
	{
		this.gameObject.guiTexture.color = this.color;
		this.setClick(true);
	}
	
	public void OnGUI()
	{
		if (this.getClick())
		{
			// This check runs on every OnGUI call while click is set, so a clone that reappears is
			// removed again.
			if (GameObject.Find("battleModeSelect(Clone)") != null)
			{
				this.battleModeSelectGameObject = GameObject.Find("battleModeSelect(Clone)");
				this.battleModeSelectDestroyed = true;
				Destroy(this.battleModeSelectGameObject);
			}
			GUI.skin = this.skin;
            // backContain draws the contents of window id 0, and its button rectangles are placed
            // relative to this window.
            this.windowRect = GUI.Window(0, windowsRect, this.backContain, "");
		}
	}
	
	public void setClick(bool input)
	{
		this.click = input;
	}
	
	public bool getClick()
	{
		return this.click;
	}
	
	public void backContain(int windowID)
	{
		if (GUI.Button(this.continueButtonRect, "Continue"))
		{
			Instantiate(this.confirmSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			// Clearing click stops OnGUI from drawing the window on its next call.
			this.setClick(false);
			if (this.battleModeSelectDestroyed)
			{
				// The clone is restored only if OnGUI removed one, and the flag resets so it is
				// spawned just once.
				Instantiate(this.battleModeSelectPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				this.battleModeSelectDestroyed = false;
			}
		}
		if (GUI.Button(this.exitButtonRect, "Exit"))
		{
			// A server unregisters from the master server before disconnecting. Every peer then
			// disconnects and loads scene index 1.
			if (Network.isServer)
			{
				MasterServer.UnregisterHost();
			}
			Network.Disconnect();
			Application.LoadLevel(1);
		}
	}
	
	public void Main()
	{
	}
	
}
