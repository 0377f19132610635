/*
 * Drives a panel that reports drag events to the GameLogic object's VSGameLogic through its
 * nextNum field. An object tagged panel1 spawns a dragPrefab copy beside itself and follows the
 * mouse while dragged. It raises nextNum once on the first drag frame and sets it to -1 on release
 * after a drag. An object tagged panel2 sets nextNum to 10 when a panel1 object enters its
 * trigger.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class VSBattleTexture : MonoBehaviour
{
	public GameObject gameLogicGameObject;
	public bool mouseDown;
	public bool addGameLogicNextNum;
	public Transform dragPrefab;
	public Transform timer;
	
	public VSBattleTexture()
	{
		// Starting true lets the first drag frame increment nextNum exactly once.
		this.addGameLogicNextNum = true;
	}
	
	public void Start()
	{
		this.gameLogicGameObject = GameObject.Find("GameLogic");
		if ("panel1" == this.gameObject.tag)
		{
			// The copy sits 0.7 units to the right of the panel, at z -1.
			Instantiate(this.dragPrefab, new Vector3(this.transform.position.x + 0.7f, this.transform.position.y, -1), Quaternion.identity);
		}
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDrag()
	{
		if ("panel1" == this.gameObject.tag)
		{
			this.mouseDown = true;
			Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Keeps the panel's own depth instead of the z that ScreenToWorldPoint derives from
			// the mouse's zero depth.
			mousePosition.z = this.transform.position.z;
			this.transform.position = mousePosition;
			if (this.addGameLogicNextNum)
			{
				VSGameLogic gameLogicScript = (VSGameLogic)this.gameLogicGameObject.GetComponent(typeof(VSGameLogic));
				// Removes a drag(Clone) instance, such as the one Start spawned.
				Destroy(GameObject.Find("drag(Clone)"));
				gameLogicScript.nextNum = gameLogicScript.nextNum + 1;
				this.addGameLogicNextNum = false;
			}
		}
	}
	
	public void OnMouseUp()
	{
		VSGameLogic gameLogicScript = (VSGameLogic)this.gameLogicGameObject.GetComponent(typeof(VSGameLogic));
		if (this.mouseDown)
		{
			gameLogicScript.nextNum = -1;
		}
	}
	
	public void OnTriggerEnter2D(Collider2D other)
	{
		VSGameLogic gameLogicScript = (VSGameLogic)this.gameLogicGameObject.GetComponent(typeof(VSGameLogic));
		if ("panel2" == this.gameObject.tag)
		{
			if ("panel1" == other.gameObject.tag)
			{
				gameLogicScript.nextNum = 10;
			}
		}
	}
	
	public void destroyGameObject()
	{
		Destroy(this.gameObject);
		Destroy(GameObject.Find("panel2(Clone)"));
	}
	
	public void Main()
	{
	}
	
}
