/*
 * Sets move so that Update runs the player forward until a waypoint trigger clears it.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public void nextEnemy(){
		move=true;
	}
}
