/*
 * Stops the forward run started by nextEnemy once the player enters a trigger tagged waypoint.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public void OnTriggerEnter(Collider other){
		if (other.tag == "waypoint")
			move=false;
		
	}
}
