/*
 * Places and sizes a GUIText as fractions of the screen and shows the round counter, for example
 * "Battle   2/5".
 */
using UnityEngine;

public class battleTextController : MonoBehaviour {
	
	public GameObject gameLogicGameObject;
	
	public float x;//x方向,setting position
	public float y;//y方向
	
	public float fontSize;
	
	public int totalRound;
	public int currentRound;
	
	// Use this for initialization
	public virtual void Start () {
		
		gameObject.guiText.fontSize=(int)(Screen.height*fontSize);
		
		gameObject.guiText.pixelOffset=new Vector2(Screen.width * x, Screen.height * y);
		
		//find the gameLogicGameObject
		var tempGameLogicGameObject=GameObject.Find("GameLogic");
		var logic=(gameLogic)tempGameLogicGameObject.GetComponent(typeof(gameLogic));
		// The round numbers are copies taken once at Start; Update shows these fields, so later
		// changes in gameLogic appear only if the fields are set again.
		totalRound=logic.totalRound;
		currentRound=logic.currentRound;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		//dynamic set
		gameObject.guiText.fontSize=(int)(Screen.height*fontSize);
		gameObject.guiText.pixelOffset=new Vector2(Screen.width * x, Screen.height * y);
		gameObject.guiText.text="Battle   "+currentRound+"/"+totalRound;
	}
}
