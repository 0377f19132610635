using System;
using UnityEngine;

[Serializable]
public class exitBtn : MonoBehaviour
{
	public exitBtn() {}

	public GameObject playerObject;

	public GameObject joystickObject;

	public GameObject joystick2Object;

	public GameObject confirmSoundBox;

	public bool click = false;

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

	public float yesButtonX;

	public float yesButtonY;

	public float yesButtonWidth;

	public float yesButtonHeight;

	public float noButtonX;

	public float noButtonY;

	public float noButtonWidth;

	public float noButtonHeight;

	public float LabelX;

	public float LabelY;

	public float LabelWidth;

	public float LabelHeight;

	public float LabelFontSize;

	//Called at the start of the game
	public virtual void Start()
	{
		// Remembers the idle colour so OnMouseUp can restore it after the press colour.
		color = gameObject.guiTexture.color;
		// Font size and content offset are fractions of screen width, so the skin scales with
		// resolution, e.g. 0.03 on a 1280 pixel wide screen gives a 38 point font.
		skin.button.fontSize = (int)(Screen.width * fontSize);
		float offsetY = Screen.width * contentOffset;
		Vector2 buttonOffset = skin.button.contentOffset;
		buttonOffset.y = offsetY;
		skin.button.contentOffset = buttonOffset;
		skin.label.fontSize = (int)(Screen.width * LabelFontSize);
	}

	//Called when the game is running
	public virtual void Update()
	{

	}

	//Called when the button is pressed down and changes the button colour
	public virtual void OnMouseDown()
	{
		gameObject.guiTexture.color = clickColor;
		((AudioSource)gameObject.GetComponent(typeof(AudioSource))).audio.Play();
	}

	//When the button is released, the button changes back to the original colour
	//and also calls the setClick function which changes the click bool to true.
	public virtual void OnMouseUp()
	{
		gameObject.guiTexture.color = color;
		setClick(true);
	}

	//Called to draw the GUI; shows the exit window once the button was clicked
	public virtual void OnGUI()
	{
		//Executes if the user clicked the button
		if (getClick())
		{
			//Changes the GUI skin to our self defined skin
			GUI.skin = skin;

			//windowRect displays the window settings
			windowRect = GUI.Window(0, new Rect(Screen.width * windowX, Screen.height * windowY, 
				Screen.width * windowWidth, Screen.height * windowHeight), exitContain, 
				string.Empty);
		}
	}

	//Contents of the exit window: a question with Yes and No buttons.
	//Yes saves the player's position and stats and quits, No closes the window.
	public virtual void exitContain(int windowID)
	{
		GUI.Label(new Rect(Screen.width * LabelX, Screen.height * LabelY,
			Screen.width * LabelWidth, Screen.height * LabelHeight),
			"Are you sure you want to quit?");

		if (GUI.Button(new Rect(Screen.width * yesButtonX, Screen.height * yesButtonY,
			Screen.width * yesButtonWidth, Screen.height * yesButtonHeight), "Yes"))
		{
			// Yes path: plays the confirm sound, writes the player's position, level, attribute
			// levels and experience to PlayerPrefs, saves, then quits. The window is not closed
			// first, so the joysticks stay disabled until the application exits.
			Instantiate(confirmSoundBox, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
			PlayerPrefs.SetFloat("playerPositionX", playerObject.transform.position.x);
			PlayerPrefs.SetFloat("playerPositionY", playerObject.transform.position.y);
			PlayerPrefs.SetFloat("playerPositionZ", playerObject.transform.position.z);
			// Assumes the player object carries a playerInformation component; if it is missing,
			// info is null and the save stops after the position keys.
			playerInformation info = (playerInformation)playerObject.GetComponent(typeof(playerInformation));
			PlayerPrefs.SetInt("playerLevel", info.getLevel());
			PlayerPrefs.SetInt("playerVITLv", info.getVITLv());
			PlayerPrefs.SetInt("playerDEXLv", info.getDEXLv());
			PlayerPrefs.SetInt("playerSTRLv", info.getSTRLv());
			PlayerPrefs.SetInt("playerAGILv", info.getAGILv());
			PlayerPrefs.SetInt("playerCurrentExp", info.getCurrentExp());
			// PlayerPrefs.Save flushes the values to disk before Application.Quit, so the save
			// does not depend on the normal shutdown write.
			PlayerPrefs.Save();
			Debug.Log("Saved");
			Application.Quit();
		}

		if (GUI.Button(new Rect(Screen.width * noButtonX, Screen.height * noButtonY,
			Screen.width * noButtonWidth, Screen.height * noButtonHeight), "No"))
		{
			// Closing the window also re-enables the joysticks through setClick.
			setClick(false);
			Instantiate(confirmSoundBox, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
		}
	}

	public virtual void setClick(bool input)
	{
		// While the exit window is open both joysticks are disabled so touches on the window
		// cannot also move the player; closing re-enables them.
		if (input)
		{
			joystickObject.SetActive(false);
			joystick2Object.SetActive(false);
		}
		else if (!input)
		{
			joystickObject.SetActive (true);
			joystick2Object.SetActive(true);
		}
		this.click = input;
	}

	public virtual bool getClick()
	{
		return this.click;
	}

	public virtual void Main()
	{

	}
}
