/*
 * Sets enter true when a Player-tagged collider enters this trigger, false when it leaves.
 */
using UnityEngine;

public class triggerEnterUpgrade : MonoBehaviour {
	
	public bool enter;
	
	public virtual void OnTriggerEnter (Collider other) {
	
		if(other.gameObject.tag=="Player")
			enter=true;
	}
	
	public virtual void OnTriggerExit (Collider other) {
	
		if(other.gameObject.tag=="Player")
			enter=false;
	}
}
