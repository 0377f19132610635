/*
 * When a collider tagged Player enters this trigger, activates the assigned enemy and gives it to
 * gameLogic and playerController. It also passes the enemy's blade to the player.
 */
using UnityEngine;

[System.Serializable]
public class triggerWaypoint : MonoBehaviour
{
	public GameObject enemyGameObject;
	public GameObject gameLogicGameObject;
	public GameObject playerGameObject;
	public GameObject enemyBladeGameObject;
	
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public void OnTriggerEnter(Collider other)
	{
		// Colliders with other tags are ignored, and entering again repeats the same assignments.
		if(other.tag == "Player"){
			enemyGameObject.SetActive(true);
			gameLogic gl=  (gameLogic) gameLogicGameObject.GetComponent(typeof(gameLogic));
			playerController pl=  (playerController) playerGameObject.GetComponent(typeof(playerController));
			gl.enemyGameObject = enemyGameObject;
			pl.enemyGameObject = enemyGameObject;
			pl.enemyBladeMeshGameObject = enemyBladeGameObject;
		}
	}
	
}
