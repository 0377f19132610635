/*
 * Shows a "Round N" label built from the clearRound value of the object named GameLogic, sizing
 * and placing the text as fractions of the screen.
 */
using UnityEngine;

[System.Serializable]
public class playerClearRoundTextController : MonoBehaviour
{
	public GameObject gameLogicGameObject;
	public float x, y, fontSize;
	public int playerAttackDefense = 0;
	public string text;
	// Use this for initialization
	public void  Start ()
	{
		gameObject.guiText.fontSize = (int)(Screen.height * fontSize);
		gameObject.guiText.pixelOffset = new Vector2 (Screen.width * x, Screen.height * y);
		
		
		GameObject gameLogicF = GameObject.Find ("GameLogic");
		gameLogic gameLogicScript = (gameLogic)gameLogicF.GetComponent (typeof(gameLogic));
		// Read once at Start, so later changes to clearRound do not show.
		text = "Round  " + gameLogicScript.clearRound+"";
		
		
	}

	// Update is called once per frame
	public void  Update ()
	{
		
		
		// Recomputed every frame so the label follows resolution changes, e.g. fontSize 0.05 at
		// height 600 gives 30.
		gameObject.guiText.fontSize = (int)(Screen.height * fontSize);
		gameObject.guiText.pixelOffset = new Vector2 (Screen.width * x, Screen.height * y);
		
		gameObject.guiText.text = text;
		
	}

	public void Main ()
	{
	}
}
