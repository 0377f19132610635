/*
 * Shows a battleScene icon while a Player-tagged collider is inside this trigger and removes it on
 * exit.
 */
using UnityEngine;

public class triggerEnter : MonoBehaviour {
	
	public GameObject sceneIconObject;
	public GameObject player;
	public GameObject battleScene;
	public GameObject battleSceneIcon;
	
	public Transform target;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
   
	}
	
	public virtual void OnTriggerEnter (Collider other) {
	
		if(other.gameObject.tag=="Player")
		{
			Vector3 lookAtTarget=target.position-sceneIconObject.transform.position;
			
			// Spawned at sceneIconObject's position facing target, then parented to player so it
			// moves with the player.
			battleSceneIcon=(GameObject)Instantiate(battleScene,
			new Vector3(sceneIconObject.transform.position.x,sceneIconObject.transform.position.y,sceneIconObject.transform.position.z),
			Quaternion.LookRotation(lookAtTarget));
			battleSceneIcon.transform.parent=player.transform;
			
			// Tilts x to 33 degrees, then turns the yaw by 180 so the icon faces away from target;
			// each axis goes through a copy because eulerAngles returns a value.
			int subXAngle=33;
			Vector3 tempAngles=battleSceneIcon.transform.eulerAngles;
			tempAngles.x=subXAngle;
			battleSceneIcon.transform.eulerAngles=tempAngles;
			var subYAngle=battleSceneIcon.transform.eulerAngles.y-180;
			tempAngles=battleSceneIcon.transform.eulerAngles;
			tempAngles.y=subYAngle;
			battleSceneIcon.transform.eulerAngles=tempAngles;
				
			
			
		}
	}
	
	public virtual void OnTriggerExit (Collider other) {
	
		if(other.gameObject.tag=="Player")
		{
			Destroy(battleSceneIcon);
		}
	}
}
