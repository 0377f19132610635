/*
 * Loads the saved level, stat levels and experience from PlayerPrefs when the component wakes,
 * then derives max experience and the combat stats through the abilityCalculate component.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public void Awake(){
			level = PlayerPrefs.GetInt("playerLevel");
			VITLv = PlayerPrefs.GetInt("playerVITLv");
			DEXLv = PlayerPrefs.GetInt("playerDEXLv");
			STRLv = PlayerPrefs.GetInt("playerSTRLv");
			AGILv = PlayerPrefs.GetInt("playerAGILv");
			currentExp = PlayerPrefs.GetInt("playerCurrentExp");
			
			// GetComponent looks only on this GameObject, so abilityCalculate must be attached to
			// the same object.
			abilityCalculate abilityCal = (abilityCalculate)gameObject.GetComponent(typeof(abilityCalculate));
			maxExp=abilityCal.calculateMaxExp(level);
			
			totalVIT = abilityCal.calculateVITValue(level,VITLv);	
			VIT = abilityCal.calculateVITValue(level,VITLv);
			DEX=abilityCal.calculateDEXValue(level,DEXLv);
			AGI=abilityCal.calculateAGIValue(level,AGILv);
			STR=abilityCal.calculateSTRValue(level,STRLv);
	}
}
