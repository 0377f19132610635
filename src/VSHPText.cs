/*
 * Shows the player's health as "VIT / totalVIT" in a GUIText. Both values are read from the
 * player's VSplayerController every frame.
 */
using UnityEngine;

[System.Serializable]
public class VSHPText : MonoBehaviour {
	
	public GameObject playerGameObject ;

	public float x ; // Screen.width * x
	public float y ; // Screen.height * y
	public float fontSize ; // Screen.height * fontSize
	public int totalVIT ;
	public int VIT ;
	// Use this for initialization
	public virtual void  Start () {
		this.gameObject.guiText.fontSize = (int)(Screen.height * fontSize) ;
		this.gameObject.guiText.pixelOffset = new Vector2( Screen.width * x , Screen.height * y );
		VSplayerController tmpScript = (VSplayerController)playerGameObject.GetComponent(typeof(VSplayerController));
		totalVIT = tmpScript.totalVIT ;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		// Font size and offset are reapplied each frame, so the text tracks screen-size changes. A
		// fontSize of 0.05 on a 600 px-high screen gives 30.
		this.gameObject.guiText.fontSize = (int)(Screen.height * fontSize) ;
		this.gameObject.guiText.pixelOffset = new Vector2( Screen.width * x , Screen.height * y );
		VSplayerController tmpScript = (VSplayerController)playerGameObject.GetComponent(typeof(VSplayerController));
		VIT = tmpScript.VIT ;
		totalVIT = tmpScript.totalVIT ;
		this.gameObject.guiText.text = VIT + " / " + totalVIT  ; 
	}
}
