/*
 * Each frame clamps VIT at zero, plays idle when neither attacking nor moving, and moves the
 * player while move or swingMove is set.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public void Update(){
		if(VIT<=0)
			VIT=0;
		
		if(!attacking&&!move)
			animation.Play(idleClip.name);
		
		if(move)
			movement();
		
		if(swingMove)//swing搖一搖
			transform.Translate(0,0,Time.deltaTime*speed*1);
	}
}
