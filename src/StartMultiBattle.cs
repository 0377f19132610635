/*
 * Opens a lobby window on click that lets the player host a room under a typed location name or
 * join one listed by the master server. While enabled, a host-list request goes out every 2
 * seconds through refreshHostList, which sets refreshing. While the window is open, Update then
 * reads the reply once into hostData, or null if it is empty. OnGUI draws the window through
 * connectionContain and keeps the joysticks hidden; the back button closes it and shows them
 * again. Create or Join stores connection mode 1 or 2, plus the player's position, rotation and
 * stats, in PlayerPrefs and loads scene 8.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StartMultiBattle : MonoBehaviour
{
	public GameObject confirmSoundBox;
	public GameObject exitSoundBox;
	public GameObject playerObject;
	public GameObject exitBtnObject;
	public GameObject joystickObject;
	public GameObject joystick2Object;
	public int battleScene;
	public bool clicked;
	/// <summary>
	/// Kept between GUI calls so the host list keeps its scroll offset from frame to frame.
	/// </summary>
	public Vector2 scrollPosition = Vector2.zero;
	public float scrollX;
	public float scrollY;
	public float scrollWidth;
	public float scrollHeight;
	
	public GUISkin windowSkin;
	public String location = "Location";		
	public GUISkin refreshSkin;
	public GUISkin backBtnSkin;
	/// <summary>
	/// Receives the rect returned by GUI.Window each OnGUI call.
	/// </summary>
	public Rect window;
	
	public float backBtnX;
	public float backBtnY;
	public float backBtnWidth;
	public float backBtnHeight;
	
	/// <summary>
	/// Every X, Y, width and height field is a fraction of the screen: for example, windowX 0.1 on
	/// a 1280-pixel-wide screen places the window at x = 128.
	/// </summary>
	public float windowX;
	public float windowY;
	public float windowWidth;
	public float windowHeight;
	
	public float hostLabelX;
	public float hostLabelY;
	public float hostLabelWidth;
	public float hostLabelHeight;
	/// <summary>
	/// Font-size fields are multiplied by Screen.width and truncated to int: 0.02 on a 1280-wide
	/// screen gives 25.
	/// </summary>
	public float hostLabelFontSize;
	
	public float roomNameLabelX;
	public float roomNameLabelY;
	public float roomNameLabelWidth;
	public float roomNameLabelHeight;
	public float roomNameLabelFontSize;
	
	public float roomNameTextFieldX;
	public float roomNameTextFieldY;
	public float roomNameTextFieldWidth;
	public float roomNameTextFieldHeight;
	public float roomNameTextFieldFontSize;
	
	public float hostButtonX;
	public float hostButtonY;
	public float hostButtonWidth;
	public float hostButtonHeight;
	public float hostButtonFontSize;
	
	public float joinLabelX;
	public float joinLabelY;
	public float joinLabelWidth;
	public float joinLabelHeight;
	public float joinLabelFontSize;
	
	public float playerLabelX;
	public float playerLabelY;
	public float playerLabelWidth;
	public float playerLabelHeight;
	public float playerLabelFontSize;
	
	public float refreshButtonX;
	public float refreshButtonY;
	public float refreshButtonWidth;
	public float refreshButtonHeight;
	
	public float gameListX;
	public float gameListY;
	public float gameListWidth;
	public float gameListHeight;
	
	
	/// <summary>
	/// True from a host-list request until Update next reads the list while the window is open; if
	/// the window is closed, the read waits until it reopens.
	/// </summary>
	public bool refreshing;
	/// <summary>
	/// Null when the last read found no hosts, which hides the list. A row's index in this array is
	/// what Join saves under "HostData".
	/// </summary>
	public HostData[] hostData;
	// Use this for initialization
	public void Start ()
	{
		playerObject = GameObject.Find("ninjaModel");
		exitBtnObject = GameObject.Find("exitBtn");
		joystickObject = GameObject.Find("joystick");
		joystick2Object = GameObject.Find("joystick2");
		
		// Computed once in Start, so changing the screen width later does not resize these fonts.
		windowSkin.textField.fontSize = (int)(Screen.width*roomNameTextFieldFontSize);
		windowSkin.button.fontSize =(int)(Screen.width*hostButtonFontSize);
	
	}
	
	public void OnEnable()
	{
		InvokeRepeating("refreshFunction",0,2);//A method that call frist time at after 0s and call repeately at interval 2s
	}
	
	public void refreshFunction()
	{
		refreshHostList();
	}
	
	/// <summary>
	/// Reads the list only once per request, because refreshing is cleared in both branches.
	/// </summary>
	public void Update ()
	{
		if(clicked == true)
		{
			if(refreshing)
			{
				
				if(MasterServer.PollHostList().Length>0)
				{
					refreshing=false;
					Debug.Log(MasterServer.PollHostList().Length);
					hostData = MasterServer.PollHostList();
				}
				else
				{
					refreshing=false;
					Debug.Log(MasterServer.PollHostList().Length);
					// A null here instead of an empty array makes OnGUI skip the scroll view
					// entirely.
					hostData=null;
				}
			}
		}
	}
	
	public void OnMouseUp()
	{
		// Clicks are ignored while the exit button reports itself clicked.
		if(((exitBtn)exitBtnObject.GetComponent(typeof(exitBtn))).getClick()==false)
		{
			Instantiate(confirmSoundBox,new Vector3(0,0,0),Quaternion.identity);
			clicked = true;
		}
	}
	
	/// <summary>
	/// GUI.Window with id 0 calls connectionContain to draw the contents. The joysticks are set
	/// inactive on every GUI call while the window is open, so the back button alone brings them
	/// back.
	/// </summary>
	public void OnGUI()
	{
		GUI.skin = windowSkin;
	
		if(clicked)
		{
			window = GUI.Window(0,new Rect(Screen.width*windowX,Screen.height*windowY, Screen.width * windowWidth, Screen.height * windowHeight), connectionContain,string.Empty);
			joystickObject.SetActive(false);
			joystick2Object.SetActive(false);
		}
	}
	
	/// <summary>
	/// Rects in here are relative to the window's top-left corner, not the screen's, and are still
	/// sized from the screen fractions.
	/// </summary>
	public void connectionContain(int windowID)
	{
		var playerInformationScript = ((playerInformation)playerObject.GetComponent(typeof(playerInformation)));
		GUI.skin = backBtnSkin;
		// Closing clears clicked, so OnGUI stops drawing the window from the next call.
		if(GUI.Button(new Rect(Screen.width*backBtnX,Screen.height*backBtnY,Screen.width*backBtnWidth,Screen.height*backBtnHeight),string.Empty))
		{
			Instantiate(exitSoundBox,new Vector3(0,0,0),Quaternion.identity);
			joystickObject.SetActive(true);
			joystick2Object.SetActive(true);
			clicked = false;
		}
		GUI.skin = windowSkin;
		// All labels share windowSkin.label, so its size and color are set just before each label;
		// changing the order would recolor or resize the wrong text.
		windowSkin.label.fontSize = (int)(Screen.width*hostLabelFontSize);
		windowSkin.label.normal.textColor = Color.green;
		GUI.Label(new Rect(Screen.width*hostLabelX,Screen.height*hostLabelY,Screen.width*hostLabelWidth,Screen.height*hostLabelHeight), "Host Game");
		
		
		windowSkin.label.fontSize = (int)(Screen.width*roomNameLabelFontSize);
		windowSkin.label.normal.textColor = Color.white;
		GUI.Label(new Rect(Screen.width*roomNameLabelX,Screen.height*roomNameLabelY,Screen.width*roomNameLabelWidth,Screen.height*roomNameLabelHeight), "Location:");
		// The text field accepts at most 20 characters.
		location= GUI.TextField(new Rect(Screen.width*roomNameTextFieldX,Screen.height*roomNameTextFieldY,Screen.width*roomNameTextFieldWidth,Screen.height*roomNameTextFieldHeight), location , 20);
		
		if(GUI.Button(new Rect(Screen.width*hostButtonX,Screen.height*hostButtonY,Screen.width*hostButtonWidth,Screen.height*hostButtonHeight), "Create"))
		{
			// An empty location makes Create do nothing.
			if(!location.Equals(string.Empty))
			{
				// Mode 1 tells connectionManagement to start a server and register it under the
				// "Location" value.
				PlayerPrefs.SetInt("conncetionMode",1);
				PlayerPrefs.SetString("Location",location);
				PlayerPrefs.SetFloat("playerPositionX",playerObject.transform.position.x);
				PlayerPrefs.SetFloat("playerPositionY",playerObject.transform.position.y);
				PlayerPrefs.SetFloat("playerPositionZ",playerObject.transform.position.z);
				PlayerPrefs.SetFloat("playerRotationX",playerObject.transform.rotation.eulerAngles.x);
				PlayerPrefs.SetFloat("playerRotationY",playerObject.transform.rotation.eulerAngles.y);
				PlayerPrefs.SetFloat("playerRotationZ",playerObject.transform.rotation.eulerAngles.z);
				PlayerPrefs.SetInt("playerLevel",playerInformationScript.getLevel());
				PlayerPrefs.SetInt("playerVITLv",playerInformationScript.getVITLv());
				PlayerPrefs.SetInt("playerDEXLv",playerInformationScript.getDEXLv());
				PlayerPrefs.SetInt("playerSTRLv",playerInformationScript.getSTRLv());
				PlayerPrefs.SetInt("playerAGILv",playerInformationScript.getAGILv());
				PlayerPrefs.SetInt("playerCurrentExp",playerInformationScript.getCurrentExp());
				PlayerPrefs.Save();
				// Both Create and Join load the fixed scene index 8 rather than battleScene.
				Application.LoadLevel(8);
			}
		}
		
		
		windowSkin.label.fontSize = (int)(Screen.width*joinLabelFontSize);
		windowSkin.label.normal.textColor = Color.green;
		GUI.Label(new Rect(Screen.width*joinLabelX,Screen.height*joinLabelY,Screen.width*joinLabelWidth,Screen.height*joinLabelHeight), "Join Game");
		
		
		
		windowSkin.label.normal.textColor = Color.gray;
		windowSkin.label.fontSize = (int)(Screen.width*playerLabelFontSize);
		GUI.Label(new Rect(Screen.width*playerLabelX,Screen.height*playerLabelY,Screen.width*playerLabelWidth,Screen.height*playerLabelHeight), "Player");
		
		
		
		GUI.skin = refreshSkin;
		if(GUI.Button(new Rect(Screen.width*refreshButtonX,Screen.height*refreshButtonY,Screen.width*refreshButtonWidth,Screen.height*refreshButtonHeight), string.Empty)) 
		{
			Instantiate(exitSoundBox,new Vector3(0,0,0),Quaternion.identity);
			// Sends a request at once instead of waiting for the 2-second timer.
			refreshHostList();
		}
		GUI.skin = windowSkin;
		if(hostData!=null)
		{
			// The content height is Screen.height × host count × gameListHeight × 0.55 /
			// scrollHeight. For example, 4 hosts, gameListHeight 0.1, scrollHeight 0.5 and a
			// 720-pixel screen give 720 × 4 × 0.1 × 1.1 = 316.8.
			scrollPosition = GUI.BeginScrollView(new Rect(Screen.width * scrollX,Screen.height * scrollY,Screen.width * scrollWidth,Screen.height * scrollHeight),scrollPosition,new Rect(0,0,scrollWidth,Screen.height * hostData.Length * gameListHeight * (1/scrollHeight*0.55f)));
			for(var i=0; i<hostData.Length;++i)
			{
				windowSkin.label.normal.textColor = Color.cyan;
				// Each row's "n/2" count sits at y = Screen.height × (i × gameListHeight × 1.35 +
				// 0.05); for i = 2, gameListHeight 0.1 and height 720, that is 194.4 + 36 = 230.4.
				GUI.Label(new Rect(Screen.width*playerLabelX * 1.025f,Screen.height*i*gameListHeight*1.35f + Screen.height*0.05f,Screen.width*playerLabelWidth,Screen.height*playerLabelHeight), hostData[i].connectedPlayers + "/2" );
				
				// Row buttons step down by 1.25 × gameListHeight of the screen height per index,
				// starting at gameListY.
				if(GUI.Button(new Rect(Screen.width*gameListX,Screen.height*gameListY + Screen.height*gameListHeight*(i*1.25f),Screen.width*gameListWidth,Screen.height*gameListHeight), hostData[i].gameName))
				{
					// Only rooms with at most one connected player can be joined, which leaves
					// room for the second of two.
					if(hostData[i].connectedPlayers<=1)
					{
						PlayerPrefs.SetInt("conncetionMode",2);
						// connectionManagement looks this index up in the host list it polls once
						// the new scene starts.
						PlayerPrefs.SetInt("HostData",i);
						PlayerPrefs.SetFloat("playerPositionX",playerObject.transform.position.x);
						PlayerPrefs.SetFloat("playerPositionY",playerObject.transform.position.y);
						PlayerPrefs.SetFloat("playerPositionZ",playerObject.transform.position.z);
						PlayerPrefs.SetFloat("playerRotationX",playerObject.transform.rotation.eulerAngles.x);
						PlayerPrefs.SetFloat("playerRotationY",playerObject.transform.rotation.eulerAngles.y);
						PlayerPrefs.SetFloat("playerRotationZ",playerObject.transform.rotation.eulerAngles.z);
						PlayerPrefs.SetInt("playerLevel",playerInformationScript.getLevel());
						PlayerPrefs.SetInt("playerVITLv",playerInformationScript.getVITLv());
						PlayerPrefs.SetInt("playerDEXLv",playerInformationScript.getDEXLv());
						PlayerPrefs.SetInt("playerSTRLv",playerInformationScript.getSTRLv());
						PlayerPrefs.SetInt("playerAGILv",playerInformationScript.getAGILv());
						PlayerPrefs.SetInt("playerCurrentExp",playerInformationScript.getCurrentExp());
						PlayerPrefs.Save();
						Application.LoadLevel(8);
					}
				}
			}
			GUI.EndScrollView();
		}
	}
	
	public void refreshHostList()
	{
		// Requests hosts of game type "roomName", the same type connectionManagement registers
		// with.
		MasterServer.RequestHostList("roomName");
		refreshing = true;
	}
}
