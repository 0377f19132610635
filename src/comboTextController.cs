using UnityEngine;

/// <summary>
/// A floating combo label. It parents itself to GameLogic and reads that object's combo count once.
/// Each frame it shows the count as "N Combo" and moves along z by speed until it is 10.8 units
/// past GameLogic.
/// </summary>
public class comboTextController : MonoBehaviour {
	public int comboNum;
	public string comboText;
	public float speed;
	public GameObject gameLogicGameObject;
	// Use this for initialization
	void Start ()
	{
		gameLogicGameObject=GameObject.Find("GameLogic");
		GetComponent<TextMesh>().text = "2 Combo";
		// The count is read only here, so later combo changes in gameLogic never reach this label.
		comboNum=((gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic))).combo;
		gameObject.transform.parent=gameLogicGameObject.transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		comboText=comboNum+" Combo";
		GetComponent<TextMesh>().text = comboText;
		// The z gap is checked before moving, so the label can pass 10.8 by one frame's step.
		if ((transform.position.z-gameLogicGameObject.transform.position.z) < 10.8f) 
		{
			Vector3 newPosition = transform.position;
			newPosition.z +=Time.deltaTime*speed;
			transform.position = newPosition;
		}
	}
}
