using System;
using UnityEngine;
using Object = UnityEngine.Object;

[global::System.Serializable]
public class ReadyTextureController : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject gameLogicGameObject;
	
	public void Start()
	{
		this.gameLogicGameObject = global::UnityEngine.GameObject.Find("GameLogic");
	}
	
	public void Update()
	{
		this.destroyGameObject();
	}
	
	public void destroyGameObject()
	{
		global::VSGameLogic VSGameLogic;
		// Once x reaches -0.95 or less (or x is NaN), player mode is started and this object is
		// destroyed, so it fires only once.
		if (!(this.transform.position.x > (-0.95f)))
		{
			VSGameLogic = (global::VSGameLogic)(object)this.gameLogicGameObject.GetComponent(typeof(global::VSGameLogic));
			VSGameLogic.creatPlayerModeTexture();
			global::UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public void Main()
	{
	}
	
}
