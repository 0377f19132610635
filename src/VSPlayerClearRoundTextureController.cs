/*
 * Waits until this object's x position is -0.95 or less. It then spawns the battle-mode selection
 * prefab at (0.5, 0.5, 0), unless GameLogic reports game over, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class VSPlayerClearRoundTextureController : MonoBehaviour {
	
	public Transform battleModeSelectPrefab ;
	public GameObject gameLogicObject ;

	// Use this for initialization
	public virtual void  Start () {
		gameLogicObject = GameObject.Find("GameLogic") ;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		destroyGameObject() ;
	}

	//***** method *****//
	public virtual void destroyGameObject(){
		// Checked every frame from Update.
		if( !(this.transform.position.x > -0.95f) ){
			if(!((VSGameLogic)gameLogicObject.GetComponent(typeof(VSGameLogic))).getGameOver())
				Instantiate ( battleModeSelectPrefab,  new Vector3(0.5f,0.5f,0), Quaternion.identity ); 
			Destroy(this.gameObject) ;
		}
	}
}
