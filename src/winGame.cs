/*
 * Shows the results after a battle and adds the experience earned. Awake reads the saved round,
 * scene, combo, level, stat levels and experience from PlayerPrefs. It works out the earned
 * experience from a base amount for the battle scene plus round and combo bonuses. Start decides
 * whether the gain reaches maxExp, applies at most one level-up, and saves level, ability points
 * and experience before any animation runs. Update then plays three stages in order: bonus count,
 * total count, then the experience bar and text, each marked done by its End flag. A tap finishes
 * the current stage at once, and a tap after the last stage loads scene 1.
 */
using UnityEngine;

public class winGame : MonoBehaviour {
	public Transform levelUpPrefab;
	public Transform abilityLvUpPrefab;

	public int abilityPoint;

	public GameObject ClearRoundsTextObject;
	public GameObject MaxComboTextObject;
	public GameObject BonusExperienceTextObject;
	public GameObject TotalExperienceTextObject;
	public GameObject LVTextObject;
	public GameObject VITTextObject;
	public GameObject STRTextObject;
	public GameObject DEXTextObject;
	public GameObject AGITextObject;
	public GameObject ExpTextObject;
	public GameObject expBarObject;

	public float expBarWidth;
	public float expBarEachExpWidth;

	private int clearRound;
	private int battleScene;
	private int maxCombo;
	private int level;
	private int currentExp;
	private int maxExp;
	private int VITLv;
	private int DEXLv;
	private int STRLv;
	private int AGILv;
	public  int VIT;
	public  int DEX;
	public  int AGI;
	public  int STR;
	public  int basicExp;
	public  int bonusExp;
	public  int totalExp;
	public  float lastLvGetExp;
	public  float lastLvWidth;
	public  float getExp;
	public  float getExpWidth;
	public  int saveCurrentExp;

	public float deltaBonusExp;
	public float deltaTotalExp;
	public float deltaExp;
	public float deltalastLvGetExp;
	public  int speed;
	public 	float expBootsSpeed;
	public 	float expTextSpeed;
	public  bool deltaBonusExpEnd = false;
	public  bool deltaTotalExpEnd = false;
	public  bool deltaExpBarEnd = false;
	public  bool lastLvGetExpEnd = false;
	public  bool levelUp = false;
	public  bool resetExpBar = false;



	public virtual void Awake() {
		clearRound   = PlayerPrefs.GetInt("ClearRound");
		battleScene  = PlayerPrefs.GetInt("BattleScene");
		maxCombo     = PlayerPrefs.GetInt("MaxCombo");
		level        = PlayerPrefs.GetInt("playerLevel");
		VITLv        = PlayerPrefs.GetInt("playerVITLv");
		DEXLv        = PlayerPrefs.GetInt("playerDEXLv");
		STRLv        = PlayerPrefs.GetInt("playerSTRLv");
		AGILv        = PlayerPrefs.GetInt("playerAGILv");
		currentExp   = PlayerPrefs.GetInt("playerCurrentExp");
		abilityPoint = PlayerPrefs.GetInt("abilityPoint");
		// abilityCalculate must be on the same GameObject; the as-cast gives null otherwise and
		// the calls below throw.
		abilityCalculate ability = gameObject.GetComponent(typeof(abilityCalculate)) as abilityCalculate;

		maxExp = ability.calculateMaxExp(level);
		// Stats are shown for the level held before this battle's gain.
		VIT    = ability.calculateVITValue(level,VITLv);
		DEX    = ability.calculateDEXValue(level,DEXLv);
		AGI    = ability.calculateAGIValue(level,AGILv);
		STR    = ability.calculateSTRValue(level,STRLv);

		// For any other scene number basicExp keeps the value it already had.
		if(battleScene == 1) basicExp = 150;
		if(battleScene == 2) basicExp = 400;
		if(battleScene == 3) basicExp = 900;

		// Example: clearRound 12 and maxCombo 8 give 20*(16-12)=80 plus 8*3=24, so bonus 104; in
		// scene 2 total is 504.
		bonusExp = clearRoundBonusExp(clearRound) + maxComboBonusExp(maxCombo);
		totalExp = bonusExp + basicExp;
		// getExp first holds the whole experience after the battle; Start later turns it into the
		// amount still to show.
		getExp   = totalExp + currentExp;
		LVTextObject.guiText.text = 	  level + "";
		ExpTextObject.guiText.text = currentExp + "/" + maxExp;

		MaxComboTextObject.guiText.text  = maxCombo + "";
		ClearRoundsTextObject.guiText.text = clearRound + "";

		VITTextObject.guiText.text = VIT + "";
		DEXTextObject.guiText.text = DEX + "";
		AGITextObject.guiText.text = AGI + "";
		STRTextObject.guiText.text = STR + "";
	

	}

	public virtual void Start() {

		// The full bar is 35.6% of the screen width, and expBarEachExpWidth is pixels per
		// experience point. At level 50 it is zero, so the bar never grows and the division by
		// maxExp is skipped.
		expBarWidth = Screen.width * 0.356f;
		
		if(level == 50) expBarEachExpWidth = 0;
		else expBarEachExpWidth = expBarWidth / maxExp;

		// The bar starts drawn for the experience held before this battle.
		float baseExpBarWidth = expBarEachExpWidth * currentExp;
		Rect expBarInset = expBarObject.guiTexture.pixelInset;
		expBarInset.width = baseExpBarWidth;
		expBarObject.guiTexture.pixelInset = expBarInset;
		
		// Level-up example: currentExp 300, maxExp 500, totalExp 504 gives getExp 804, leftover
		// 304, lastLvGetExp 200 to fill the old bar, and 304 saved.
		if(getExp >= maxExp){
			
			levelUp = true;
			level++;
			abilityPoint++;
			getExp -= maxExp;

			lastLvGetExp = maxExp - currentExp;
			lastLvWidth  = lastLvGetExp * expBarEachExpWidth;
			// Only one level is applied, so the whole leftover is saved as the new level's
			// experience.
			saveCurrentExp = (int) getExp;
			
			if(level == 50) {
				getExp = 0;
				saveCurrentExp = 0;
			}
		}
		else{
			// In this branch getExp held currentExp plus totalExp, so it is reset to the gain
			// alone. Example: 100 held plus 200 gained saves 300 and animates 200 points of width.
			getExp = totalExp;
			saveCurrentExp = (int)(currentExp + getExp);
			getExpWidth = getExp * expBarEachExpWidth;
			// At level 50 nothing is added or saved, so the bar stage ends at once showing 0.
			if(level == 50) {
				getExp = 0;
				saveCurrentExp = 0;
			}
		}
		// Progress is stored before the animation starts, so leaving the scene mid-animation keeps
		// it.
		PlayerPrefs.SetInt("abilityPoint",abilityPoint);
		PlayerPrefs.SetInt("playerLevel",level);
		PlayerPrefs.SetInt("playerCurrentExp",saveCurrentExp);
		PlayerPrefs.Save();
		
	}
	
	/// <summary>
	/// Under 10 rounds gives 40 per round short of 10 (3 gives 280). From 10 to 15 it gives
	/// 20*(16-rounds) (10 gives 120, 15 gives 20). Above 15 it gives a flat 10.
	/// </summary>
	public virtual int clearRoundBonusExp(int input) {
		return input < 10 ? 40 * (10-input) : input >= 10 && input <= 15 ? 20 * (16-input) : 10;
	}
	
	/// <summary>
	/// Up to 6 gives twice the combo, 7 to 10 three times, 11 to 15 four times, and above 15 five
	/// times. Examples: 6 gives 12, 8 gives 24, 12 gives 48, 20 gives 100.
	/// </summary>
	public virtual int maxComboBonusExp(int input) {
		return input <= 6 ? input*2 : input > 6 && input <= 10 ? input*3 : input > 10 && input <= 15 ? input*4 : input <= 15 ? 0 : input*5;
	}
	
	
	public virtual void Update () {
	
		// Each tap stops the count sound and completes only the earliest stage not yet ended.
		if(Input.GetMouseButtonDown(0)){
			if((gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.isPlaying) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Stop();
			if(!deltaBonusExpEnd){
				
				deltaBonusExpEnd = true;
				// Setting the counter to its target keeps the per-frame count-up below from
				// running again.
				deltaBonusExp = bonusExp;
				BonusExperienceTextObject.guiText.text = (int) deltaBonusExp + "";
				
			} else if(deltaBonusExpEnd && !deltaTotalExpEnd){
				
				deltaTotalExpEnd = true;
				deltaTotalExp = totalExp;
				TotalExperienceTextObject.guiText.text = (int) deltaTotalExp + "";
				
			} else if(deltaBonusExpEnd && deltaTotalExpEnd && !deltaExpBarEnd){
				
				if(!levelUp){
					
					deltaExpBarEnd = true;
					// Skipping the bar adds the width still to add to the current width in one
					// step.
					float baseExpBarWidth = expBarObject.guiTexture.pixelInset.width + getExpWidth;
					Rect expBarInset = expBarObject.guiTexture.pixelInset;
					expBarInset.width = baseExpBarWidth;
					expBarObject.guiTexture.pixelInset = expBarInset;
					deltaExp = getExp;
					ExpTextObject.guiText.text = (currentExp + (int) deltaExp) + "/" + maxExp;
				} else {
					
					deltaExpBarEnd = true;
					// The skip path plays the level-up effects, unless the count-up has already
					// played them, and redraws the bar from zero for the new level; a later tap
					// loads scene 1.
					if(!resetExpBar){
						Instantiate(levelUpPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						Instantiate(abilityLvUpPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					}
					LVTextObject.guiText.text = level + "";
					// The skip redraws from the new level: currentExp becomes zero, maxExp and
					// pixels per point are recomputed, and the bar is set to the leftover getExp's
					// share of the new maximum.
					currentExp = 0;
					abilityCalculate ability = gameObject.GetComponent(typeof(abilityCalculate)) as abilityCalculate;
					maxExp = ability.calculateMaxExp(level);
					if(level == 50) expBarEachExpWidth = 0;
					else expBarEachExpWidth = expBarWidth / maxExp;
					getExpWidth = getExp * expBarEachExpWidth;
					float baseExpBarWidth = 0;
					Rect expBarInset = expBarObject.guiTexture.pixelInset;
					expBarInset.width = baseExpBarWidth;
					expBarObject.guiTexture.pixelInset = expBarInset;
					
					baseExpBarWidth = expBarObject.guiTexture.pixelInset.width + expBarEachExpWidth * getExp;
					expBarInset = expBarObject.guiTexture.pixelInset;
					expBarInset.width = baseExpBarWidth;
					expBarObject.guiTexture.pixelInset = expBarInset;
					deltaExp = getExp;
					ExpTextObject.guiText.text = (currentExp + (int) deltaExp) + "/" + maxExp;	
				}

			} else if(deltaBonusExpEnd && deltaTotalExpEnd && deltaExpBarEnd){
				// Loads by build index, not by name.
				Application.LoadLevel(1);
			}
				
		}
		
		// Bonus count-up runs each frame at speed units per second, playing the sound until the
		// target is reached; its last step may pass the target, so the closing branch shows the
		// exact value, as a tap does.
		if(deltaBonusExp < bonusExp && !deltaBonusExpEnd){
			if(!(gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.isPlaying) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Play();
			// The count is frame-rate independent. With speed 200 a bonus of 104 takes about half
			// a second.
			deltaBonusExp += Time.deltaTime * speed;
			BonusExperienceTextObject.guiText.text = (int) deltaBonusExp + "";
		}else{
			// The sound is stopped only on the frame the target is first reached; after that the
			// flag is already true.
			if(!deltaBonusExpEnd) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Stop();
			BonusExperienceTextObject.guiText.text = bonusExp + "";
			deltaBonusExpEnd = true;
		}
		
		
		// The total count starts only after the bonus stage has ended.
		if(deltaBonusExpEnd && !deltaTotalExpEnd){
			if(deltaTotalExp < totalExp){
				if(!(gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.isPlaying) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Play();
				deltaTotalExp += Time.deltaTime * speed;
				TotalExperienceTextObject.guiText.text = (int) deltaTotalExp + "";
			}
			else{	
				if(!deltaTotalExpEnd) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Stop();
				TotalExperienceTextObject.guiText.text = totalExp + "";
				deltaTotalExpEnd = true;
			}
		}
		

		if(deltaTotalExpEnd && deltaBonusExpEnd && !deltaExpBarEnd){
			if(!levelUp){
				

				// The bar grows by the whole gain's width every 1/expBootsSpeed seconds, and
				// getExpWidth keeps the width still to add. The text counts separately at
				// expTextSpeed, and the stage ends when the text does.
				if(getExpWidth>0){
					float baseExpBarWidth = expBarObject.guiTexture.pixelInset.width + expBarEachExpWidth * Time.deltaTime * getExp * expBootsSpeed;
					Rect expBarInset = expBarObject.guiTexture.pixelInset;
					expBarInset.width = baseExpBarWidth;
					expBarObject.guiTexture.pixelInset = expBarInset;
					
					getExpWidth -= expBarEachExpWidth * Time.deltaTime * getExp * expBootsSpeed;
				}

				if(deltaExp < getExp){
					if(!(gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.isPlaying) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Play();
					deltaExp += Time.deltaTime * expTextSpeed;
					ExpTextObject.guiText.text = (currentExp + (int) deltaExp) + "/" + maxExp;
				}
				else{
					// The final text comes from the saved value, so rounding in the animated
					// counter does not linger, and the bar takes the width still to add (less
					// than zero where its last step passed the end), as a tap does.
					ExpTextObject.guiText.text = saveCurrentExp + "/" + maxExp;	
					Rect expBarInset = expBarObject.guiTexture.pixelInset;
					expBarInset.width += getExpWidth;
					expBarObject.guiTexture.pixelInset = expBarInset;
					if(!deltaExpBarEnd) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Stop();
					deltaExpBarEnd = true;
				}
				
			}
			else{
				
				// The old-level stage first counts the text and fills the bar up to the old
				// maximum.
				if(deltalastLvGetExp < lastLvGetExp){
					if(!(gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.isPlaying) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Play();
					deltalastLvGetExp += Time.deltaTime * expTextSpeed;
					ExpTextObject.guiText.text = (currentExp + (int) deltalastLvGetExp) + "/" + maxExp;
				}
				
				// The switch to the new level waits only on the bar, so the text count may be cut
				// short.
				if(lastLvWidth>0){
					float baseExpBarWidth = expBarObject.guiTexture.pixelInset.width + expBarEachExpWidth * Time.deltaTime * lastLvGetExp * expBootsSpeed;
					Rect expBarInset = expBarObject.guiTexture.pixelInset;
					expBarInset.width = baseExpBarWidth;
					expBarObject.guiTexture.pixelInset = expBarInset;
					lastLvWidth -= expBarEachExpWidth * Time.deltaTime * lastLvGetExp * expBootsSpeed;
				}
				else{
				
					// resetExpBar makes this block run once. It plays the level-up effects, loads
					// the new level's maxExp and per-point width, and empties the bar for the
					// leftover fill that follows.
					lastLvGetExpEnd = true;
					if(lastLvGetExpEnd && !resetExpBar){
						
						Instantiate(levelUpPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						Instantiate(abilityLvUpPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						float baseExpBarWidth = Screen.width * 0.356f;
						Rect expBarInset = expBarObject.guiTexture.pixelInset;
						expBarInset.width = baseExpBarWidth;
						expBarObject.guiTexture.pixelInset = expBarInset;
						if(!resetExpBar) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Stop();		
						resetExpBar = true;			

						LVTextObject.guiText.text = level + "";
						currentExp = 0;
						abilityCalculate ability = gameObject.GetComponent(typeof(abilityCalculate)) as abilityCalculate;
						maxExp = ability.calculateMaxExp(level);
						if(level == 50) expBarEachExpWidth = 0;
						else expBarEachExpWidth = expBarWidth / maxExp;
						// Width for the leftover, measured in the new level's pixels per point.
						getExpWidth = getExp * expBarEachExpWidth;
						int lastBaseExpBarWidth = 0;
						expBarInset = expBarObject.guiTexture.pixelInset;
						expBarInset.width = lastBaseExpBarWidth;
						expBarObject.guiTexture.pixelInset = expBarInset;
					
					}else if(lastLvGetExpEnd && resetExpBar){
						
				
						// The leftover fills from zero the same way the non-level-up path fills.
						if(getExpWidth>0){
							float baseExpBarWidth = expBarObject.guiTexture.pixelInset.width + expBarEachExpWidth * Time.deltaTime * getExp * expBootsSpeed;
							Rect expBarInset = expBarObject.guiTexture.pixelInset;
							expBarInset.width = baseExpBarWidth;
							expBarObject.guiTexture.pixelInset = expBarInset;
							
							getExpWidth -= expBarEachExpWidth * Time.deltaTime * getExp * expBootsSpeed;
						}
						
						// currentExp is now zero, so the text counts only the leftover.
						if(deltaExp < getExp){
							if(!(gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.isPlaying) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Play();
							deltaExp += Time.deltaTime * expTextSpeed;
							ExpTextObject.guiText.text = (currentExp + (int) deltaExp) + "/" + maxExp;
						}
						else{
							// Ends as the non-level-up path does: exact text and bar.
							ExpTextObject.guiText.text = saveCurrentExp + "/" + maxExp;	
							Rect expBarInset = expBarObject.guiTexture.pixelInset;
							expBarInset.width += getExpWidth;
							expBarObject.guiTexture.pixelInset = expBarInset;
							if(!deltaExpBarEnd) (gameObject.GetComponent(typeof(AudioSource)) as AudioSource).audio.Stop();
							deltaExpBarEnd = true;
						}
						
					}
				}
				
			}
		
		}	
		
	}

	/// <summary>
	/// Main is empty and nothing in this class calls it.
	/// </summary>
	public virtual void Main () {
	}
}
