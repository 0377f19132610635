using UnityEngine;

public partial class playerController:MonoBehaviour{
	/// <summary>
	/// Returns totalVIT, the same maximum as getTVIT, not current VIT.
	/// </summary>
	public int getVIT(){return totalVIT;}
}
