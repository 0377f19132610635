/*
 * Runs a stat-allocation screen for the player. Start reads the level, the four stat levels and
 * the unspent points from PlayerPrefs, then computes display values through an abilityCalculate
 * component on the same GameObject and fills the GUIText labels. On each OnGUI pass it draws
 * buttons sized as fractions of the screen. Plus buttons spend a point on a stat, and minus
 * buttons undo only the clicks made since the last Confirm or Reset, which the clicked counters
 * track. Confirm recomputes the values and writes the levels and points back to PlayerPrefs;
 * nothing is saved before that. Reset refunds every stat level above 1, and Exit loads scene index
 * 1.
 */
using UnityEngine;

[System.Serializable]
public class upgradeController : MonoBehaviour {
	//Sounds
	public GameObject clickSoundBox;
	public GameObject confirmSoundBox;
	//Player information
	private int level;
	private int VITLv;
	private int DEXLv;
	private int STRLv;
	private int AGILv;
	
	/// <summary>
	/// Unspent points. The plus buttons spend one only while this is above zero.
	/// </summary>
	private int abilityPoint;

	/// <summary>
	/// Displayed stat values from abilityCalculate. They are recomputed in Start, Confirm and Reset
	/// only, so a plus click changes the level label but not these.
	/// </summary>
	private int VITValue;
	private int STRValue;
	private int DEXValue;
	private int AGIValue;

	/// <summary>
	/// Plus clicks per stat since the last Confirm or Reset. They cap the minus buttons, so a stat
	/// can't drop below its confirmed level, and they scale the "+N" preview text.
	/// </summary>
	private int clickedVIT = 0;
	private int clickedSTR = 0;
	private int clickedDEX = 0;
	private int clickedAGI = 0;

	/// <summary>
	/// Set by Reset and cleared by Confirm. While true, the Reset button is not drawn, so a reset
	/// can't be repeated before saving.
	/// </summary>
	public bool clickedResetButton = false;

	public GameObject LVTextObject;
	public GameObject attributePointsTextObject;

	public GameObject VITTextObject;
	public GameObject STRTextObject;
	public GameObject DEXTextObject;
	public GameObject AGITextObject;

	/// <summary>
	/// Prefabs for the "+N" preview labels, instantiated only on the first pending plus click of a
	/// stat.
	/// </summary>
	public GameObject upVITValueTextPrefab;
	public GameObject upSTRValueTextPrefab;
	public GameObject upDEXValueTextPrefab;
	public GameObject upAGIValueTextPrefab;

	/// <summary>
	/// Live preview instances. They are null, or destroyed, when the stat has no pending increase,
	/// which is what the null checks before instantiating rely on.
	/// </summary>
	public GameObject upVITValueTextObject;
	public GameObject upSTRValueTextObject;
	public GameObject upDEXValueTextObject;
	public GameObject upAGIValueTextObject;

	public GameObject VITLvTextObject;
	public GameObject STRLvTextObject;
	public GameObject DEXLvTextObject;
	public GameObject AGILvTextObject;

	public GUISkin upButtonSkin;
	public GUISkin downButtonSkin;
	public GUISkin buttonSkin;

	/// <summary>
	/// Fraction of Screen.width used as the font size. For example, 0.02 on a 1280-wide screen
	/// gives (int)25.6 = 25.
	/// </summary>
	public float buttonSkinFontSize;
	public Vector2 buttonSkinContentOffset;

	/// <summary>
	/// All button rectangles below are screen fractions: X and Width scale by Screen.width, Y and
	/// Height by Screen.height. For example, X 0.1 at 1920 wide places the left edge at 192 pixels.
	/// </summary>
	public float confirmButtonX;
	public float confirmButtonY;
	public float confirmButtonWidth;
	public float confirmButtonHeight;

	public float exitButtonX;
	public float exitButtonY;
	public float exitButtonWidth;
	public float exitButtonHeight;

	public float resetButtonX;
	public float resetButtonY;
	public float resetButtonWidth;
	public float resetButtonHeight;

	public float VITupButtonX;
	public float VITupButtonY;
	public float VITupButtonWidth;
	public float VITupButtonHeight;

	public float STRupButtonX;
	public float STRupButtonY;
	public float STRupButtonWidth;
	public float STRupButtonHeight;

	public float DEXupButtonX;
	public float DEXupButtonY;
	public float DEXupButtonWidth;
	public float DEXupButtonHeight;

	public float AGIupButtonX;
	public float AGIupButtonY;
	public float AGIupButtonWidth;
	public float AGIupButtonHeight;

	public float VITdownButtonX;
	public float VITdownButtonY;
	public float VITdownButtonWidth;
	public float VITdownButtonHeight;

	public float STRdownButtonX;
	public float STRdownButtonY;
	public float STRdownButtonWidth;
	public float STRdownButtonHeight;

	public float DEXdownButtonX;
	public float DEXdownButtonY;
	public float DEXdownButtonWidth;
	public float DEXdownButtonHeight;	

	public float AGIdownButtonX;
	public float AGIdownButtonY;
	public float AGIdownButtonWidth;
	public float AGIdownButtonHeight;	

	public virtual void Start() {
		// This writes into the shared GUISkin object, so the size is fixed once from the screen
		// width at Start.
		buttonSkin.button.fontSize = (int)(Screen.width * buttonSkinFontSize);
		buttonSkin.button.contentOffset = Screen.width * buttonSkinContentOffset;

		// Must run before the calculations below, which read the fields it fills.
		getPlayerInformation();
		loadPlayerInformation();
		Debug.Log("Loaded character information");
		Debug.Log("Level: " + getLevel() + " VITLv: " + getVITLv() + " DEXLv: " + getDEXLv() + " STRLv: " + getSTRLv() + " AGILv: " + getAGILv()
			+ "abilityPoint: " + getAbilityPoint());

		// Expects abilityCalculate on this same GameObject; the four calculate calls take (level,
		// statLevel).
		abilityCalculate abilityCalculateScript = gameObject.GetComponent<abilityCalculate>();

		VITValue = abilityCalculateScript.calculateVITValue(getLevel(), getVITLv());
		STRValue = abilityCalculateScript.calculateSTRValue(getLevel(), getSTRLv());
		DEXValue = abilityCalculateScript.calculateDEXValue(getLevel(), getDEXLv());
		AGIValue = abilityCalculateScript.calculateAGIValue(getLevel(), getAGILv());

		// Appending "" converts the int to the label string.
		LVTextObject.guiText.text = getLevel() + "";
		attributePointsTextObject.guiText.text = getAbilityPoint() + "";

		VITTextObject.guiText.text = VITValue + "";
		STRTextObject.guiText.text = STRValue + "";
		DEXTextObject.guiText.text = DEXValue + "";
		AGITextObject.guiText.text = AGIValue + "";

		VITLvTextObject.guiText.text = getVITLv() + "";
		STRLvTextObject.guiText.text = getSTRLv() + "";
		DEXLvTextObject.guiText.text = getDEXLv() + "";
		AGILvTextObject.guiText.text = getAGILv() + "";
	}

	public virtual void Update () {
	}

	public virtual void OnGUI () {
		// Looked up again on every OnGUI call, which can happen several times per frame.
		abilityCalculate abilityCalculateScript = gameObject.GetComponent<abilityCalculate>();

		//Plus sign buttons for the stats 
		GUI.skin = upButtonSkin;

		// GUI.Button returns true only for the event carrying the click. The sound plays even when
		// no points are left.
		if(GUI.Button(new Rect(Screen.width * VITupButtonX , Screen.height * VITupButtonY, Screen.width * VITupButtonWidth, Screen.height * VITupButtonHeight), "")) {
			Instantiate(clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			// With zero points the click only plays the sound, so points can't go negative here.
			if(getAbilityPoint() > 0) {
				clickedVIT++;
				setAbilityPoint(getAbilityPoint() - 1);
				attributePointsTextObject.guiText.text = getAbilityPoint() + "";
				setVITLv(getVITLv() + 1);
				VITLvTextObject.guiText.text = getVITLv() + "";
				// GUIText positions are viewport coordinates, so (0.5, 0.5) is screen centre. The
				// instance is reused for further clicks until Confirm, Reset or the last undo
				// destroys it.
				if(upVITValueTextObject == null) upVITValueTextObject = (GameObject)Instantiate(upVITValueTextPrefab, new Vector3(0.50f, 0.50f, 10), Quaternion.identity);
				
				// Shows the total pending increase: three clicks with a constant of 2 read "+6".
				upVITValueTextObject.guiText.text = "+" + (clickedVIT * abilityCalculateScript.getVITLvConstant()) + "";

			}
		}

		if(GUI.Button(new Rect(Screen.width * STRupButtonX , Screen.height * STRupButtonY, Screen.width * STRupButtonWidth, Screen.height * STRupButtonHeight), "")) {
			Instantiate(clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			if(getAbilityPoint() > 0) {
				clickedSTR++;
				setAbilityPoint(getAbilityPoint() - 1);
				attributePointsTextObject.guiText.text = getAbilityPoint() + "";
				setSTRLv(getSTRLv() + 1);
				STRLvTextObject.guiText.text = getSTRLv() + "";
				if(upSTRValueTextObject == null) upSTRValueTextObject = (GameObject)Instantiate(upSTRValueTextPrefab, new Vector3(0.50f, 0.50f, 10), Quaternion.identity);

				upSTRValueTextObject.guiText.text = "+" + (clickedSTR * abilityCalculateScript.getSTRLvConstant()) + "";

			}
			
		}

		if(GUI.Button(new Rect(Screen.width * DEXupButtonX , Screen.height * DEXupButtonY, Screen.width * DEXupButtonWidth, Screen.height * DEXupButtonHeight), "")) {
			Instantiate(clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			if(getAbilityPoint() > 0) {
				clickedDEX++;
				setAbilityPoint(getAbilityPoint() - 1);
				attributePointsTextObject.guiText.text = getAbilityPoint() + "";
				setDEXLv(getDEXLv() + 1);
				DEXLvTextObject.guiText.text = getDEXLv() + "";
				if(upDEXValueTextObject == null) upDEXValueTextObject = (GameObject)Instantiate(upDEXValueTextPrefab, new Vector3(0.50f, 0.50f, 10), Quaternion.identity);

				upDEXValueTextObject.guiText.text = "+" + (clickedDEX * abilityCalculateScript.getDEXLvConstant()) + "";
			}
			
		} 

		if(GUI.Button(new Rect(Screen.width * AGIupButtonX , Screen.height * AGIupButtonY, Screen.width * AGIupButtonWidth, Screen.height * AGIupButtonHeight), "")) {
			Instantiate(clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			if(getAbilityPoint() > 0) {
				clickedAGI++;
				setAbilityPoint(getAbilityPoint() - 1);
				attributePointsTextObject.guiText.text = getAbilityPoint() + "";
				setAGILv(getAGILv() + 1);
				AGILvTextObject.guiText.text = getAGILv() + "";
				if(upAGIValueTextObject == null) upAGIValueTextObject = (GameObject)Instantiate(upAGIValueTextPrefab, new Vector3(0.50f, 0.50f, 10), Quaternion.identity);
				
				upAGIValueTextObject.guiText.text = "+" + (clickedAGI * abilityCalculateScript.getAGILvConstant()) + "";
			}
		}

		//minus sign buttons for the stats
		GUI.skin = downButtonSkin;

		// Undoes only this session's clicks. With clickedVIT at 0 the stat stays at its loaded or
		// confirmed level.
		if(GUI.Button(new Rect(Screen.width * VITdownButtonX , Screen.height * VITdownButtonY, Screen.width * VITdownButtonWidth, Screen.height * VITdownButtonHeight), "")) {
			Instantiate(clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			if(clickedVIT >= 1) {
				clickedVIT--;
				setAbilityPoint(getAbilityPoint() + 1);
				attributePointsTextObject.guiText.text = getAbilityPoint() + "";
				setVITLv(getVITLv() - 1);
				VITLvTextObject.guiText.text = getVITLv() + "";

				// clickedVIT + 1 is the count before the decrement. Going from 1 to 0 removes the
				// preview; going from 3 to 2 rewrites it as 2 times the constant.
				if(clickedVIT + 1 == 1) Destroy(upVITValueTextObject);
				else if(clickedVIT + 1 > 1) upVITValueTextObject.guiText.text = "+" + (clickedVIT * abilityCalculateScript.getVITLvConstant()) + "";
			}
		}

		if(GUI.Button(new Rect(Screen.width * STRdownButtonX , Screen.height * STRdownButtonY, Screen.width * STRdownButtonWidth, Screen.height * STRdownButtonHeight), "")) {
			Instantiate(clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			if(clickedSTR >= 1) {
				clickedSTR--;
				setAbilityPoint(getAbilityPoint() + 1);
				attributePointsTextObject.guiText.text = getAbilityPoint() + "";
				setSTRLv(getSTRLv() - 1);
				STRLvTextObject.guiText.text = getSTRLv() + "";

				if(clickedSTR + 1 == 1) Destroy(upSTRValueTextObject);
				else if(clickedSTR + 1 > 1) upSTRValueTextObject.guiText.text = "+" + (clickedSTR * abilityCalculateScript.getSTRLvConstant()) + "";
			}
		}

		if(GUI.Button(new Rect(Screen.width * DEXdownButtonX , Screen.height * DEXdownButtonY, Screen.width * DEXdownButtonWidth, Screen.height * DEXdownButtonHeight), "")) {
			Instantiate(clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			if(clickedDEX >= 1) {
				clickedDEX--;
				setAbilityPoint(getAbilityPoint() + 1);
				attributePointsTextObject.guiText.text = getAbilityPoint() + "";
				setDEXLv(getDEXLv() - 1);
				DEXLvTextObject.guiText.text = getDEXLv() + "";

				if(clickedDEX + 1 == 1) Destroy(upDEXValueTextObject);
				else if(clickedDEX + 1 > 1) upDEXValueTextObject.guiText.text = "+" + (clickedDEX * abilityCalculateScript.getDEXLvConstant()) + "";
			}
		}

		if(GUI.Button(new Rect(Screen.width * AGIdownButtonX , Screen.height * AGIdownButtonY, Screen.width * AGIdownButtonWidth, Screen.height * AGIdownButtonHeight), "")) {
			Instantiate(clickSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			if(clickedAGI >= 1) {
				clickedAGI--;
				setAbilityPoint(getAbilityPoint() + 1);
				attributePointsTextObject.guiText.text = getAbilityPoint() + "";
				setAGILv(getAGILv() - 1);
				AGILvTextObject.guiText.text = getAGILv() + "";

				if(clickedAGI + 1 == 1) Destroy(upAGIValueTextObject);
				else if(clickedAGI + 1 > 1) upAGIValueTextObject.guiText.text = "+" + (clickedAGI * abilityCalculateScript.getAGILvConstant()) + "";
			}
		}	

		//Confirmation button
		GUI.skin = buttonSkin;

		// Commits the session: the counters reset, so minus buttons can no longer undo these
		// levels.
		if(GUI.Button(new Rect(Screen.width * confirmButtonX , Screen.height * confirmButtonY, Screen.width * confirmButtonWidth, Screen.height * confirmButtonHeight), "Confirm")) {
			Instantiate(confirmSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			clickedResetButton = false;
			clickedVIT = 0;
			clickedSTR = 0;
			clickedDEX = 0;
			clickedAGI = 0;

			// Clears the previews, since the committed gain now shows in the value labels.
			if(upVITValueTextObject != null) Destroy(upVITValueTextObject);
			if(upSTRValueTextObject != null) Destroy(upSTRValueTextObject);
			if(upDEXValueTextObject != null) Destroy(upDEXValueTextObject);
			if(upAGIValueTextObject != null) Destroy(upAGIValueTextObject);

			// Value labels are refreshed here because the plus buttons do not update them.
			VITValue = abilityCalculateScript.calculateVITValue(getLevel(), getVITLv());
			STRValue = abilityCalculateScript.calculateSTRValue(getLevel(), getSTRLv());
			DEXValue = abilityCalculateScript.calculateDEXValue(getLevel(), getDEXLv());
			AGIValue = abilityCalculateScript.calculateAGIValue(getLevel(), getAGILv());

			VITTextObject.guiText.text = VITValue + "";
			STRTextObject.guiText.text = STRValue + "";
			DEXTextObject.guiText.text = DEXValue + "";
			AGITextObject.guiText.text = AGIValue + "";

			// The level itself is not written here; only the four stat levels and the remaining
			// points change.
			PlayerPrefs.SetInt("playerVITLv", getVITLv());
			PlayerPrefs.SetInt("playerDEXLv", getDEXLv());
			PlayerPrefs.SetInt("playerSTRLv", getSTRLv());
			PlayerPrefs.SetInt("playerAGILv", getAGILv());
			PlayerPrefs.SetInt("abilityPoint", getAbilityPoint());

			Debug.Log("getVITLv: " + getVITLv() + " getSTRLv: " + getSTRLv() + "  getDEXLv: " + getDEXLv() + "  getAGILv: " + getAGILv() + "  getAbilityPoint: " + getAbilityPoint());

			// Flushes the PlayerPrefs writes above to storage.
			PlayerPrefs.Save();
		}	

		//Exit button
		if(GUI.Button(new Rect(Screen.width * exitButtonX , Screen.height * exitButtonY, Screen.width * exitButtonWidth, Screen.height * exitButtonHeight), "Exit")) {
			Instantiate(confirmSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			// Exit writes nothing to PlayerPrefs, so plus clicks or a Reset that were not
			// confirmed are not saved.
			Application.LoadLevel(1);
		}

		//Reset button
		if(getLevel() >= 20) {
			// Reads the saved levels, not the working fields. The button is offered only when some
			// confirmed stat is above 1, regardless of unconfirmed clicks.
			if(PlayerPrefs.GetInt("playerVITLv") != 1 || PlayerPrefs.GetInt("playerSTRLv") != 1 || PlayerPrefs.GetInt("playerDEXLv") != 1 || 
				PlayerPrefs.GetInt("playerAGILv") != 1) {
				// Short-circuit: once pressed, the button is not drawn again until Confirm clears
				// the flag.
				if(!clickedResetButton && GUI.Button(new Rect(Screen.width * resetButtonX , Screen.height * resetButtonY, Screen.width * resetButtonWidth, Screen.height * resetButtonHeight), "Reset")) {
					Instantiate(confirmSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
					clickedResetButton = true;
					// Refunds each level above 1. With VIT 4, STR 1, DEX 3, AGI 2 and 5 points,
					// the result is 5+3+0+2+1 = 11.
					setAbilityPoint(getAbilityPoint() + getVITLv() - 1 + getSTRLv() - 1 + getDEXLv() - 1 + getAGILv() - 1);	//Can't go any lower than 1
					Debug.Log(getAbilityPoint());
					setVITLv(1);
					setSTRLv(1);
					setDEXLv(1);
					setAGILv(1);

					// Values are recomputed for level-1 stats. Like the plus buttons, this stays
					// unsaved until Confirm.
					VITValue = abilityCalculateScript.calculateVITValue(getLevel(), getVITLv());
					STRValue = abilityCalculateScript.calculateSTRValue(getLevel(), getSTRLv());
					DEXValue = abilityCalculateScript.calculateDEXValue(getLevel(), getDEXLv());
					AGIValue = abilityCalculateScript.calculateAGIValue(getLevel(), getAGILv());

					attributePointsTextObject.guiText.text = getAbilityPoint() + "";

					VITTextObject.guiText.text = VITValue + "";
					STRTextObject.guiText.text = STRValue + "";
					DEXTextObject.guiText.text = DEXValue + "";
					AGITextObject.guiText.text = AGIValue + "";

					VITLvTextObject.guiText.text = getVITLv() + "";
					STRLvTextObject.guiText.text = getSTRLv() + "";
					DEXLvTextObject.guiText.text = getDEXLv() + "";
					AGILvTextObject.guiText.text = getAGILv() + "";

					// Zeroing the counters stops the minus buttons from pushing a stat below 1
					// after the reset.
					clickedVIT = 0;
					clickedSTR = 0;
					clickedDEX = 0;
					clickedAGI = 0;

					// Pending previews are removed because their clicks were folded into the
					// refund.
					if(upVITValueTextObject != null) Destroy(upVITValueTextObject);
					if(upSTRValueTextObject != null) Destroy(upSTRValueTextObject);
					if(upDEXValueTextObject != null) Destroy(upDEXValueTextObject);
					if(upAGIValueTextObject != null) Destroy(upAGIValueTextObject);
				}
			}
		}
	}

	public virtual void getPlayerInformation() {
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no save every field starts at 0,
		// including the stat levels.
		setLevel(PlayerPrefs.GetInt("playerLevel"));
		setVITLv(PlayerPrefs.GetInt("playerVITLv"));
		setDEXLv(PlayerPrefs.GetInt("playerDEXLv"));	
		setSTRLv(PlayerPrefs.GetInt("playerSTRLv"));	
		setAGILv(PlayerPrefs.GetInt("playerAGILv"));
		setAbilityPoint(PlayerPrefs.GetInt("abilityPoint"));
	}

	public virtual void loadPlayerInformation() {
		level = getLevel();
		VITLv = getVITLv();
		DEXLv = getDEXLv();
		STRLv = getSTRLv();
		AGILv = getAGILv();
	}

	/* Setters and Getters */
	public virtual void setLevel(int input) {
		level = input;
	}

	public virtual int getLevel() {
		return level;
	}

	public virtual void setVITLv(int input) {
		VITLv = input;
	}

	public virtual int getVITLv() {
		return VITLv;
	}

	public virtual void setDEXLv(int input) {
		DEXLv = input;
	}

	public virtual int getDEXLv() {
		return DEXLv;
	}

	public virtual void setSTRLv(int input) {
		STRLv = input;
	}

	public virtual int getSTRLv() {
		return STRLv;
	}

	public virtual void setAGILv(int input) {
		AGILv = input;
	}

	public virtual int getAGILv() {
		return AGILv;
	}

	/// <summary>
	/// Takes any value without a range check; the buttons in OnGUI do the guarding before calling
	/// it.
	/// </summary>
	public virtual void setAbilityPoint(int input) {
		abilityPoint = input;
	}

	public virtual int getAbilityPoint() {
		return abilityPoint;
	}
}
