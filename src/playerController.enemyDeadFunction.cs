/*
 * Removes a defeated enemy only while destroyEnemy is set, adding one to the round count and
 * clearing the flag so repeat calls do nothing.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public void enemyDeadFunction(GameObject enemy){
		if(destroyEnemy){
			gameLogic gameLogicScript = (gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
			gameLogicScript.currentRound+=1;
			Destroy(enemy);
			// Found by name in the scene, not through the ninjaModelHitGameObject field.
			Destroy(GameObject.Find("ninjaModelHitGameObject"));
			destroyEnemy=false;
		}					
	}
}
