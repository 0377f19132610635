using UnityEngine;

[System.Serializable]
public class VSSetTimer : MonoBehaviour {

	public int TimerTime  ; // 倒數時間
	public float timer_f ;
	public int timer_i ;
	public GameObject texture;
	public float x ; // Screen.width * x
	public float y ; // Screen.height * y
	public float width ; // Screen.width * width
	public float height ; // Screen.height * height
	public float guiWidth ;

	public VSSetTimer() {
		// Counts down from 15 seconds while TimerTime only sets how fast the bar shrinks.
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
			inset.width = inset.width - guiWidth / TimerTime * Time.deltaTime ;
			texture.guiTexture.pixelInset = inset ;
			timer_f -= Time.deltaTime;
			timer_i = Mathf.FloorToInt(timer_f);
		}
		// On timeout nextNum is set to -1 once, as the timer goes with it.
		if( timer_i <= -1 ){
			GameObject tmpGameObject = GameObject.Find("GameLogic") ;		// find game object
			VSGameLogic tmpScript = (VSGameLogic)tmpGameObject.GetComponent(typeof(VSGameLogic)) ;
			tmpScript.nextNum = -1;
			Destroy(this.gameObject);
		}
	}
}
