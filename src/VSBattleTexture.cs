using System;
using UnityEngine;
using Object = UnityEngine.Object;

[global::System.Serializable]
public class VSBattleTexture : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject gameLogicGameObject;
	public bool mouseDown;
	public bool addGameLogicNextNum;
	public global::UnityEngine.Transform dragPrefab;
	public global::UnityEngine.Transform timer;
	
	public VSBattleTexture()
	{
		// Stays true until the first drag has advanced nextNum, so each panel instance adds to it
		// only once.
		this.addGameLogicNextNum = true;
	}
	
	public void Start()
	{
		this.gameLogicGameObject = global::UnityEngine.GameObject.Find("GameLogic");
		// Only panel1 gets a drag hint, placed 0.7 units to its right at z = -1.
		if (Convert.ToBoolean("panel1" == ((global::UnityEngine.GameObject)this.gameObject).tag))
		{
			global::UnityEngine.Object.Instantiate(this.dragPrefab, new global::UnityEngine.Vector3((float)(this.transform.position.x + 0.7f), (float)this.transform.position.y, (float)(-1)), global::UnityEngine.Quaternion.identity);
		}
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDrag()
	{
		global::VSGameLogic VSGameLogic;
		bool z = true;
		if (Convert.ToBoolean("panel1" == ((global::UnityEngine.GameObject)this.gameObject).tag))
		{
			this.mouseDown = true;
			global::UnityEngine.Vector3 mousePosition = (global::UnityEngine.Vector3)global::UnityEngine.Camera.main.ScreenToWorldPoint(global::UnityEngine.Input.mousePosition);
			// Keeps the panel's own depth instead of the z that comes back from
			// ScreenToWorldPoint.
			float single = (float)(mousePosition.z = this.transform.position.z);
			this.transform.position = mousePosition;
			// The first drag removes the drag hint and adds one to nextNum.
			if (this.addGameLogicNextNum == z)
			{
				VSGameLogic = (global::VSGameLogic)(object)this.gameLogicGameObject.GetComponent(typeof(global::VSGameLogic));
				global::UnityEngine.Object.Destroy(global::UnityEngine.GameObject.Find("drag(Clone)"));
				VSGameLogic.nextNum = VSGameLogic.nextNum + 1;
				this.addGameLogicNextNum = false;
			}
		}
	}
	
	public void OnMouseUp()
	{
		global::VSGameLogic VSGameLogic = (global::VSGameLogic)(object)this.gameLogicGameObject.GetComponent(typeof(global::VSGameLogic));
		if (this.mouseDown)
		{
			// Releasing after a drag sets nextNum to -1. A click without a drag leaves it
			// unchanged.
			VSGameLogic.nextNum = -1;
		}
	}
	
	public void OnTriggerEnter2D(global::UnityEngine.Collider2D other)
	{
		global::VSGameLogic VSGameLogic = (global::VSGameLogic)(object)this.gameLogicGameObject.GetComponent(typeof(global::VSGameLogic));
		if (Convert.ToBoolean("panel2" == ((global::UnityEngine.GameObject)this.gameObject).tag))
		{
			if (Convert.ToBoolean("panel1" == other.gameObject.tag))
			{
				// When panel1 reaches panel2, nextNum is set to 10.
				VSGameLogic.nextNum = 10;
			}
		}
	}
	
	public void destroyGameObject()
	{
		global::UnityEngine.Object.Destroy(this.gameObject);
		// Also destroys the first object found named panel2(Clone), not necessarily one linked to
		// this panel.
		global::UnityEngine.Object.Destroy(global::UnityEngine.GameObject.Find("panel2(Clone)"));
	}
	
	public void Main()
	{
	}
	
}
