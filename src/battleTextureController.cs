/*
 * Checks its object's x position every frame; once it is -0.95 or less, it calls
 * creatPlayerModeTexture on the gameLogic component and destroys itself.
 */
using UnityEngine;

public class battleTextureController : MonoBehaviour {

	public GameObject gameLogicGameObject;
	
	// Use this for initialization
	public virtual void Start () {
	
		gameLogicGameObject=GameObject.Find("GameLogic");
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		destroyGameObject();
	}
	
	public virtual void destroyGameObject () {
	
		if(transform.position.x<=-0.95f)
		{
			var logic=(gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
			logic.creatPlayerModeTexture();
			
			Destroy(gameObject);
			
		}
		
	}
	
}
