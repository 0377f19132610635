/*
 * Each frame it checks its own x position. Once x is at or left of -0.95, it asks the GameLogic
 * object's VSGameLogic to create the player-mode texture and then destroys itself.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ReadyTextureController : MonoBehaviour
{
	public GameObject gameLogicGameObject;
	
	public void Start()
	{
		this.gameLogicGameObject = GameObject.Find("GameLogic");
	}
	
	public void Update()
	{
		this.destroyGameObject();
	}
	
	public void destroyGameObject()
	{
		// The negated test also fires when x is NaN.
		if (!(this.transform.position.x > (-0.95f)))
		{
			VSGameLogic gameLogicScript = (VSGameLogic)this.gameLogicGameObject.GetComponent(typeof(VSGameLogic));
			gameLogicScript.creatPlayerModeTexture();
			Destroy(this.gameObject);
		}
	}
	
	public void Main()
	{
	}
	
}
