using UnityEngine;

public class playerInformation : MonoBehaviour {
	
	public GameObject joystickObject;
	public GameObject joystick2Object;
	
	private Vector3 position;
	private Vector3 rotation;
	
	public bool firstEnterTheGame;
	public Rect windowRect;
	
	//player Status
	private int level ;
	private int currentExp;
	private int VITLv ;
	private int DEXLv;
	private int STRLv ;
	private int AGILv;
	private int abilityPoint ;
	
	private int maxExp;
	private int VITValue;
	public float maxExpBar;
	public float expEachWidth;
	
	public GameObject playerObject;
	public GameObject lvTextObject;
	public GameObject hpTextObject;
	public GameObject expTextObject;
	public GameObject expBarObject;
	
	public GUISkin skin;
	
	public GUISkin preButtonSkin;
	public GUISkin nextButtonSKin;
	public GUISkin closeButtonSKin;
	
	public Texture2D[] backgroundTexture=new Texture2D[5];
	public int currentBackgroundID;
	
	public float windowX,windowY,windowWidth,windowHeight;
	
	public float preButtonX,preButtonY,preButtonWidth,preButtonHeight;
	public float nextButtonX,nextButtonY,nextButtonWidth,nextButtonHeight;
	public float closeButtonX,closeButtonY,closeButtonWidth,closeButtonHeight;
	
	// Use this for initialization
	public virtual void Start () {
		
		getPlayerInformation();
		// PlayerPrefs.GetInt returns 0 for a missing key, so a level of 0 marks a first run with
		// nothing saved; that path starts the picture tutorial on page 0 and resets the stats.
		if(getLevel()==0)
		{
			firstEnterTheGame=true;
			skin.window.normal.background=backgroundTexture[0];
			// This sets level and stat levels to 1 and persists only abilityPoint; nothing else is
			// written to PlayerPrefs here.
			initialize();
		}
		else
		{
			loadPlayerInformation();
		}
		
		abilityCalculate playerAbility=(abilityCalculate)playerObject.GetComponent(typeof(abilityCalculate));
		// On a first run this runs after initialize, so the level passed in is 1 and maxExp is
		// 150.
		maxExp=playerAbility.calculateMaxExp(getLevel());
		VITValue=playerAbility.calculateVITValue(getLevel(),getVITLv());
		
		
		lvTextObject.guiText.text=getLevel()+"";
		hpTextObject.guiText.text="HP:         "+VITValue;
		expTextObject.guiText.text=currentExp+" / "+maxExp;
		
		// The full EXP bar is 22.8% of the screen width; at 1000 px wide that is 228 px.
		maxExpBar=Screen.width * 0.228f;
		// maxExp is 0 for a level below 1, which would make this a division by zero; the level is
		// at least 1 on both paths above.
		expEachWidth=maxExpBar/maxExp;
		
		// Example: 75 of 150 EXP on a 228 px bar gives a width of 114 px.
		float	pixelX=expEachWidth*getCurrentExp();
		expBarObject.guiTexture.pixelInset=new Rect(
			expBarObject.guiTexture.pixelInset.x,
			expBarObject.guiTexture.pixelInset.y,
			pixelX,
			expBarObject.guiTexture.pixelInset.height
			);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnGUI () {
	
		GUI.skin=skin;
		
		// OnGUI can run several times a frame, so the joysticks are switched off on every call for
		// as long as the tutorial is open.
		if(firstEnterTheGame)
		{
			joystickObject.SetActive(false);
			joystick2Object.SetActive(false);
			windowRect=GUI.Window(0,new Rect(Screen.width*windowX,Screen.height*windowY,Screen.width*windowWidth,Screen.height*windowHeight),this.tutorialContain,"");
		}
	}
	
	public virtual void tutorialContain (int windowID) {
	
		
		GUI.skin=preButtonSkin;
		// The previous button wraps from page 0 to page 4, the last of the five backgroundTexture
		// slots.
		if(GUI.Button(new Rect(Screen.width*preButtonX,Screen.height*preButtonY,Screen.width*preButtonWidth,Screen.height*preButtonHeight), ""))
		{
			if((currentBackgroundID-1)>=0)
			{
				currentBackgroundID-=1;
				skin.window.normal.background=backgroundTexture[currentBackgroundID];
			}
			else if((currentBackgroundID-1)<0)
			{
				currentBackgroundID=4;
				skin.window.normal.background=backgroundTexture[currentBackgroundID];
			}
		}
		
		GUI.skin=nextButtonSKin;
		// The next button wraps from page 4 back to page 0; the bound 4 must match the length of
		// backgroundTexture.
		if(GUI.Button(new Rect(Screen.width*nextButtonX,Screen.height*nextButtonY,Screen.width*nextButtonWidth,Screen.height*nextButtonHeight), ""))
		{
			if((currentBackgroundID+1)<=4)
			{
				currentBackgroundID+=1;
				skin.window.normal.background=backgroundTexture[currentBackgroundID];
			}
			else if((currentBackgroundID+1)>4)
			{
				currentBackgroundID=0;
				skin.window.normal.background=backgroundTexture[currentBackgroundID];
			}
		}
		
		GUI.skin=closeButtonSKin;
		if(GUI.Button(new Rect(Screen.width*closeButtonX,Screen.height*closeButtonY,Screen.width*closeButtonWidth,Screen.height*closeButtonHeight), ""))
		{
		
			// Only this flag hides the window; the page last shown stays set as the skin's window
			// background.
			firstEnterTheGame=false;
			joystickObject.SetActive(true);
			joystick2Object.SetActive(true);
		}
		
	}
	
	public virtual void initialize () {
	
		
		// Fixed spawn point for a new game; the saved position is not used on this path.
		transform.position=new Vector3 (107.2061f,3.991943f,-16.88984f);
		
		setLevel (1);
		setVITLv (1);
		setDEXLv(1);
		setSTRLv (1);
		setAGILv (1);
		currentExp = 0;
		abilityPoint=0;
		PlayerPrefs.SetInt("abilityPoint",abilityPoint);
	}
	
	
	/// <summary>
	/// Every missing key reads as 0, so on a first run position, rotation and all stats come back
	/// as zero.
	/// </summary>
	public virtual void getPlayerInformation () {
		
		setPosition(new Vector3(
			PlayerPrefs.GetFloat("playerPositionX"),
			PlayerPrefs.GetFloat("playerPositionY"),
			PlayerPrefs.GetFloat("playerPositionZ")
			));
		
		setRotation(new Vector3(
			PlayerPrefs.GetFloat("playerRotationX"),
			PlayerPrefs.GetFloat("playerRotationY"),
			PlayerPrefs.GetFloat("playerRotationZ")
			));
		
		setLevel (PlayerPrefs.GetInt("playerLevel"));
		setVITLv (PlayerPrefs.GetInt("playerVITLv"));
		setDEXLv (PlayerPrefs.GetInt("playerDEXLv"));
		setSTRLv (PlayerPrefs.GetInt("playerSTRLv"));
		setAGILv (PlayerPrefs.GetInt("playerAGILv"));
		setCurrentExp (PlayerPrefs.GetInt("playerCurrentExp"));
		setAbilityPoint(PlayerPrefs.GetInt("abilityPoint"));
		
		
	}
	
	/// <summary>
	/// The level and stat assignments copy the fields to themselves, so only position and rotation
	/// actually change here.
	/// </summary>
	public virtual void loadPlayerInformation () {
		
		transform.position=getPosition();
		
		Quaternion tempRotation=transform.rotation;
		// The saved rotation is stored as Euler angles in degrees and turned back into a
		// Quaternion here.
		tempRotation.eulerAngles=getRotation();
		transform.rotation=tempRotation;
		
		level=getLevel();
		VITLv=getVITLv();
		DEXLv=getDEXLv();
		STRLv=getSTRLv();
		AGILv=getAGILv();
		currentExp=getCurrentExp();
	}
	
	public virtual void setRotation (Vector3 input) {
		
		rotation=input;
	
	}
	
	public virtual Vector3 getRotation () {
		
		return rotation;
	
	}
	// Get and set the Position
	public virtual void setPosition (Vector3 input) {
		
		position=input;
	
	}
	
	public virtual Vector3 getPosition () {
		
		return position;
	
	}
	
	// Use this for setting the attribute player level
	public virtual void setLevel (int input) {
		
		level=input;
	
	}
	
	// Use this for getting the player level
	public virtual int getLevel () {
		
		return level;
	
	}
	
	// Use this for setting the attribute player current experience
	public virtual void setCurrentExp (int input) {
		
		currentExp=input;
	
	}
	
	// Use this for getting the attribute player current experience
	public virtual int getCurrentExp () {
		
		return currentExp;
	
	}
	
	// Use this for setting the attribute player VIT level
	public virtual void setVITLv (int input) {
		
		VITLv=input;
	
	}
	
	// Use this for getting the player VIT level
	public virtual int getVITLv () {
		
		return VITLv;
	
	}
	
	// Use this for setting the attribute player DEX level
	public virtual void setDEXLv (int input) {
		
		DEXLv=input;
	
	}
	
	// Use this for getting the player DEX level
	public virtual int getDEXLv () {
		
		return DEXLv;
	
	}
	
	// Use this for setting the attribute player STR level
	public virtual void setSTRLv (int input) {
		
		STRLv=input;
	
	}
	
	// Use this for getting the player STR level
	public virtual int getSTRLv () {
		
		return STRLv;
	
	}
	
	// Use this for setting the attribute player AGI level
	public virtual void setAGILv (int input) {
		
		AGILv=input;
	
	}
	
	// Use this for getting the player AGI level
	public virtual int getAGILv () {
		
		return AGILv;
	
	}
	
	// Use this for setting the attribute player Ability point
	public virtual void setAbilityPoint (int input) {
		
		abilityPoint=input;
	
	}
	
	// Use this for getting the player Ability point
	public virtual int getAbilityPoint () {
		
		return abilityPoint;
	
	}
}
