/*
 * Called by Update each frame while move is set, running forward at 1.5 times speed per second.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public void movement(){
		animation.Play(runClip.name);
		transform.Translate(0,0,Time.deltaTime*speed*1.5f);
		
	}
}
