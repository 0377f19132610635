/*
 * Returns the level read from PlayerPrefs in Awake.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public int getLevel(){return level;}
}
