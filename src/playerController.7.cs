using UnityEngine;
using System.Collections;

public partial class playerController:MonoBehaviour{
	/// <summary>
	/// Only starts the defense pose; damage and the actual strike come from runCounterattack.
	/// </summary>
	public IEnumerator counterattack(int incombo){
		yield return new WaitForSeconds(1.0f);
		attacking=true;
		animation.Play(DefenseClip.name);
	}
}
