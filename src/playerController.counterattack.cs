using UnityEngine;
using System.Collections;

public partial class playerController:MonoBehaviour{
	/// <summary>
	/// Takes the defense pose, then strikes back through runCounterattack.
	/// </summary>
	public IEnumerator counterattack(int incombo){
		yield return new WaitForSeconds(1.0f);
		attacking=true;
		animation.Play(DefenseClip.name);
		StartCoroutine(runCounterattack(incombo));
	}
}
