/*
 * Counts down a timer while shrinking a GUITexture bar. When the timer runs out, it sets the
 * GameLogic object's nextNum to -1 and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class setTimer : MonoBehaviour
{
	public int TimerTime;
	public float timer_f = 15.0f;
	public int timer_i;
	public GameObject texture;
	public float x;
	public float y;
	public float width;
	public float height;
	public float guiWidth;
	
	public void Start()
	{
		texture.guiTexture.pixelInset =  new Rect(Screen.width * x, Screen.height * y, Screen.width * width, Screen.height * height);
		// The starting width is kept so the bar loses guiWidth / TimerTime pixels per second. For
		// example, 300 pixels with TimerTime 15 shrinks the bar by 20 pixels each second.
		guiWidth =  texture.guiTexture.pixelInset.width;
	}
	
	public void Update()
	{
		if(timer_f >= 0){
			Rect inset =  texture.guiTexture.pixelInset;
			// The bar empties after TimerTime seconds, while timer_f runs out from its own
			// starting value. The two finish together only when those values match.
			inset.width =  inset.width - guiWidth / TimerTime * Time.deltaTime;
			texture.guiTexture.pixelInset =  inset;
			timer_f =  timer_f - Time.deltaTime;
			timer_i =  Mathf.FloorToInt(timer_f);
		}
		// timer_i reaches -1 only after timer_f drops below zero; nextNum is then set to -1 once, as
		// the timer goes with it.
		if(timer_i <= -1){
			GameObject obj =  GameObject.Find("GameLogic");
			gameLogic script=  (gameLogic) obj.GetComponent(typeof(gameLogic));
			script.nextNum =  -1;
			Destroy(gameObject);
		}
	}
	
}
