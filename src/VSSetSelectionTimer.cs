/*
 * A countdown bar for the attack choice. Start sizes the bar texture. Update shrinks the bar and
 * counts timer_f down from 15. When time runs out, the local player is given attack mode 3:
 * Player1 on the server, Player2 on a client. The menu and this timer are then destroyed.
 */
using UnityEngine;

[System.Serializable]
public class VSSetSelectionTimer : MonoBehaviour {

	public int TimerTime  ; // 倒數時間
	public float timer_f ;
	public int timer_i ;
	public GameObject texture;
	public float x ; // Screen.width * x
	public float y ; // Screen.height * y
	public float width ; // Screen.width * width
	public float height ; // Screen.height * height
	public float guiWidth ;

	public VSSetSelectionTimer () {
		// The count always starts at 15, while the bar's shrink rate comes from TimerTime.
		timer_f = 15 ;
	}

	// Use this for initialization
	public virtual void  Start () {
		texture.guiTexture.pixelInset = new Rect(Screen.width * x ,Screen.height * y, Screen.width * width , Screen.height * height );
		guiWidth = texture.guiTexture.pixelInset.width ;
	}

	// Update is called once per frame
	public virtual void  Update () {
		// count down timer
		if( !( timer_f < 0 ) ){
			Rect inset = texture.guiTexture.pixelInset ;
			// With a 300 px bar and TimerTime 15, the bar shrinks 20 px per second and empties as
			// timer_f reaches 0.
			inset.width = inset.width - guiWidth / TimerTime * Time.deltaTime ;
			texture.guiTexture.pixelInset = inset ;
			timer_f -= Time.deltaTime;
			timer_i = Mathf.FloorToInt(timer_f);
		}
		// FloorToInt yields -1 as soon as timer_f drops below zero.
		if( timer_i <= -1 ){
			GameObject tmpGameObject1 = GameObject.Find("Player1") ;		// find game object
			GameObject tmpGameObject2 = GameObject.Find("Player2") ;		// find game object
			if(Network.isServer){
				VSplayerController tmpScript = (VSplayerController)tmpGameObject1.GetComponent(typeof(VSplayerController)) ;
				// Mode 3 records that no choice was made in time.
				tmpScript.setPlayer1AttackMode(3) ;
				destroyGameObject();
				Destroy(this.gameObject);
			}else if(Network.isClient){
				VSplayerController tmpScript = (VSplayerController)tmpGameObject2.GetComponent(typeof(VSplayerController)) ;
				tmpScript.setPlayer2AttackMode(3) ;
				destroyGameObject();
				Destroy(this.gameObject);
			}
		}
	}

	//***** method *****//
	public virtual void destroyGameObject(){
		// Removes the spawned VSModeSelect menu by its clone name.
		Destroy( GameObject.Find("VSModeSelect(Clone)") );
	}
}
