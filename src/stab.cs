/*
 * On start, finds GameLogic and spawns the touch prefab 0.7 units to the right. A click sets
 * gameLogic's nextNum to 11 and removes the spawned touch marker.
 */
using UnityEngine;

[System.Serializable]
public class stab : MonoBehaviour
{
	public GameObject gameLogicGameObject;
	public Transform touchPrefab;
	public Transform timer;
	
	public void Start()
	{
		gameLogicGameObject =  GameObject.Find("GameLogic");
		Object.Instantiate(touchPrefab, new Vector3(transform.position.x +  0.7f, transform.position.y, -1), Quaternion.identity);
	}
	
	public void Update()
	{
	}
	
	public void OnMouseDown()
	{
		gameLogic script=  (gameLogic) gameLogicGameObject.GetComponent(typeof(gameLogic));
		script.nextNum =  11;
		// A timer is created only when the combo count is zero, so clicks made during a combo
		// reuse no new timer.
		if(script.combo == 0){
			Object.Instantiate(timer, new Vector3(0, 0, 0), Quaternion.identity);
		}
		Destroy(GameObject.Find("touch(Clone)"));
	}
	
	public void destroyGameObject()
	{
		Destroy(gameObject);
	}
	
}
