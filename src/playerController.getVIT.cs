using UnityEngine;

public partial class playerController:MonoBehaviour{
	/// <summary>
	/// Returns VIT, the current health; getTVIT gives the maximum.
	/// </summary>
	public int getVIT(){return VIT;}
}
