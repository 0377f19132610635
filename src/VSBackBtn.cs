using System;
using UnityEngine;
using Object = UnityEngine.Object;

[global::System.Serializable]
public class VSBackBtn : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject confirmSoundBox;
	public UnityEngine.GameObject clickSoundBox;
	public bool click;
	public UnityEngine.Color color;
	public global::UnityEngine.Color clickColor;
	public UnityEngine.Rect windowRect;
	public UnityEngine.GUISkin skin;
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
	public UnityEngine.GameObject battleModeSelectGameObject;
	public UnityEngine.Transform battleModeSelectPrefab;
	public bool battleModeSelectDestroyed;
	public UnityEngine.Rect windowsRect;
	public UnityEngine.Rect continueButtonRect;
	public UnityEngine.Rect exitButtonRect;
	
	public void Start()
	{
		// Keeps the resting tint so OnMouseUp can put it back after clickColor.
		this.color = ((global::UnityEngine.GameObject)this.gameObject).guiTexture.color;
		// Layout fields are fractions of the screen. For example, fontSize 0.03 at 1280 px wide
		// gives 38 px, because 38.4 is truncated. They are worked out only in Start.
		skin.button.fontSize = (int)(global::UnityEngine.Screen.width * this.fontSize);
		float num = (float)(global::UnityEngine.Screen.width * this.contentOffset);
		global::UnityEngine.Vector2 contentOffset = (global::UnityEngine.Vector2)skin.button.contentOffset;
		float num1 = (float)(contentOffset.y = num);
		skin.button.contentOffset = contentOffset;
		// X and width scale by Screen.width, Y and height by Screen.height. For example, windowX
		// 0.25 on a 1024-wide screen gives 256 px.
		float single = (float)(global::UnityEngine.Screen.width * this.windowX);
		float single1 = (float)(global::UnityEngine.Screen.height * this.windowY);
		float single2 = (float)(global::UnityEngine.Screen.width * this.windowWidth);
		this.windowsRect = new global::UnityEngine.Rect(single, single1, single2, (float)(global::UnityEngine.Screen.height * this.windowHeight));
		float single3 = (float)(global::UnityEngine.Screen.width * this.continueButtonX);
		float single4 = (float)(global::UnityEngine.Screen.height * this.continueButtonY);
		float single5 = (float)(global::UnityEngine.Screen.width * this.continueButtonWidth);
		this.continueButtonRect = new global::UnityEngine.Rect(single3, single4, single5, (float)(global::UnityEngine.Screen.height * this.continueButtonHeight));
		float single6 = (float)(global::UnityEngine.Screen.width * this.exitButtonX);
		float single7 = (float)(global::UnityEngine.Screen.height * this.exitButtonY);
		float single8 = (float)(global::UnityEngine.Screen.width * this.exitButtonWidth);
		this.exitButtonRect = new global::UnityEngine.Rect(single6, single7, single8, (float)(global::UnityEngine.Screen.height * this.exitButtonHeight));
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDown()
	{
		((global::UnityEngine.GameObject)this.gameObject).guiTexture.color = this.clickColor;
		// The click sound comes from a spawned object at the origin.
		global::UnityEngine.Object.Instantiate(this.clickSoundBox, new global::UnityEngine.Vector3((float)0, (float)0, (float)0), global::UnityEngine.Quaternion.identity);
	}
	
	public void OnMouseUp()
	{
		((global::UnityEngine.GameObject)this.gameObject).guiTexture.color = this.color;
		// The dialog appears on release, not on press, because OnGUI draws it while click is true.
		this.setClick(true);
	}
	
	public void OnGUI()
	{
		if (this.getClick())
		{
			// While the dialog is open, the mode-select panel is removed. The flag records this so
			// that Continue can bring it back.
			if ((global::UnityEngine.Object)global::UnityEngine.GameObject.Find("battleModeSelect(Clone)") != (global::UnityEngine.Object)null)
			{
				this.battleModeSelectGameObject = (global::UnityEngine.GameObject)global::UnityEngine.GameObject.Find("battleModeSelect(Clone)");
				this.battleModeSelectDestroyed = true;
				global::UnityEngine.Object.Destroy(this.battleModeSelectGameObject);
			}
			global::UnityEngine.GUI.skin = this.skin;
            // Drawn on every OnGUI pass until Continue clears click. backContain supplies the
            // buttons.
            this.windowRect = global::UnityEngine.GUI.Window(0, windowsRect, new global::UnityEngine.GUI.WindowFunction(this.backContain), "");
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
		if (global::UnityEngine.GUI.Button(this.continueButtonRect, "Continue"))
		{
			global::UnityEngine.Object.Instantiate(this.confirmSoundBox, new global::UnityEngine.Vector3((float)0, (float)0, (float)0), global::UnityEngine.Quaternion.identity);
			this.setClick(false);
			// The panel is recreated only if this dialog removed it, and the flag is then reset so
			// it isn't spawned twice.
			if (this.battleModeSelectDestroyed)
			{
				global::UnityEngine.Object.Instantiate(this.battleModeSelectPrefab, new global::UnityEngine.Vector3(0.5f, 0.5f, (float)0), global::UnityEngine.Quaternion.identity);
				this.battleModeSelectDestroyed = false;
			}
		}
		if (global::UnityEngine.GUI.Button(this.exitButtonRect, "Exit"))
		{
			if (global::UnityEngine.Network.isServer)
			{
				global::UnityEngine.MasterServer.UnregisterHost();
			}
			global::UnityEngine.Network.Disconnect();
			// Loads the scene at build index 1 after leaving the network session.
			global::UnityEngine.Application.LoadLevel(1);
		}
	}
	
	public void Main()
	{
	}
	
}
