/*
 * A combo counter that is parented under GameLogic. Start reads the combo count once. Each frame,
 * Update shows "N Combo" and slides the counter along z.
 */
using UnityEngine;

[System.Serializable]
public class VScomboTextController : MonoBehaviour {

	public int comboNum = 0 ;
	public string comboText ;
	public float speed ;
	public GameObject gameLogicGameObject ;
	
	// Use this for initialization
	public virtual void  Start () {
		gameLogicGameObject = GameObject.Find("GameLogic");
		TextMesh tmpText = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh));
		// A placeholder that the first Update overwrites with the real count.
		tmpText.text = "2 Combo" ;

		VSGameLogic tmpScript = (VSGameLogic)gameLogicGameObject.GetComponent(typeof(VSGameLogic));
		comboNum = tmpScript.combo ;
		// Parenting makes the counter move with GameLogic.
		this.gameObject.transform.parent = gameLogicGameObject.transform ;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		comboText = comboNum + " Combo" ;
		TextMesh tmpText = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh));
		tmpText.text = comboText;

		// The server moves the counter forward until it is 10.8 units ahead of GameLogic in z. A
		// client moves it backward until it is 5.65 units behind. With speed 10, the server's
		// slide takes just over a second.
		if(Network.isServer){
			if( !( this.transform.position.z - gameLogicGameObject.transform.position.z >= 10.8f ) ){
				Vector3 tmpPosition = this.transform.position ;
				tmpPosition.z = this.transform.position.z + Time.deltaTime * speed ;
				this.transform.position = tmpPosition ;
			}
		}else if(Network.isClient){
			if( !( this.transform.position.z - gameLogicGameObject.transform.position.z <= -5.65f ) ){
				Vector3 tmpPosition = this.transform.position ;
				tmpPosition.z = this.transform.position.z + Time.deltaTime * -speed ;
				this.transform.position = tmpPosition ;
			}
		}
	}
}
