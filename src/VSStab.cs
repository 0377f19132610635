/*
 * A clickable stab target. Start spawns a touch prompt 0.7 units to its right at z = -1. A mouse
 * click, which needs a collider on this object, sets GameLogic's nextNum to 11 and removes the
 * prompt.
 */
using UnityEngine;

[System.Serializable]
public class VSStab : MonoBehaviour {
	public GameObject gameLogicGameObject ;
	public Transform touchPrefab ;

	// Use this for initialization
	public virtual void  Start () {
		gameLogicGameObject = GameObject.Find("GameLogic");
		Instantiate ( touchPrefab, new Vector3( this.transform.position.x + 0.7f , this.transform.position.y , -1 ), Quaternion.identity ); 
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	}
	//***** method *****//
	public virtual void OnMouseDown(){
		VSGameLogic tmpScript = (VSGameLogic)gameLogicGameObject.GetComponent(typeof(VSGameLogic)) ;
		tmpScript.nextNum = 11 ;
		// Finds the prompt by its clone name.
		Destroy ( GameObject.Find("touch(Clone)"));
	}

	public virtual void destroyGameObject(){
		Destroy ( this.gameObject ) ;
	}
}
