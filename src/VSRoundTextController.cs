/*
 * Shows "Round N" in a GUIText, with N taken from GameLogic's clearRound.
 */
using UnityEngine;

[System.Serializable]
public class VSRoundTextController : MonoBehaviour {

	public GameObject gameLogicGameObject ;
	public float x ;
	public float y ;
	public float fontSize ;
	public int playerAttackDefense ;
	public  string text ;

	// Use this for initialization
	public virtual void  Start () {
		this.gameObject.guiText.fontSize = (int)(Screen.height * fontSize) ;
		this.gameObject.guiText.pixelOffset = new Vector2( Screen.width * x , Screen.height * y );

		// find game logic object
		GameObject tmp = GameObject.Find("GameLogic") ;
		VSGameLogic gameLogic = (VSGameLogic)tmp.GetComponent(typeof(VSGameLogic)) ;
		// The round number is read only once, so later changes to clearRound are not shown.
		text = "Round  " + gameLogic.clearRound + "" ;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		// Size and offset are recomputed each frame from screen fractions, so the label follows
		// resolution changes.
		this.gameObject.guiText.fontSize = (int)(Screen.height * fontSize) ;
		this.gameObject.guiText.pixelOffset = new Vector2( Screen.width * x , Screen.height * y );
		this.gameObject.guiText.text = text  ; 
	}
}
