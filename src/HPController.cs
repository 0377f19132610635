/*
 * Drives a GUITexture health bar for the player (characterID 1) or the enemy (characterID 2).
 * Start reads totalVIT from the matching controller, sizes the bar from screen fractions and
 * derives eachHPWidth, the pixels per HP point. setDamage queues a pixel loss, and Update shrinks
 * the bar by that loss over several frames rather than at once.
 */
using UnityEngine;

public class HPController : MonoBehaviour {

	//which character
	public GameObject playerGameObject;
	public GameObject enemyGameObject;
	
	public int characterID;//player:1,enemy:2
	
	/// <summary>
	/// Stays 10000 when characterID is neither 1 nor 2, since Start overwrites it only for those
	/// IDs.
	/// </summary>
	public int VIT = 10000;
	
	public float x;//x方向
	public float y;//y方向
	public float width;
	public float height;
	
	public float guiWidth;
	
	public float eachHPWidth;
	
	public int damage;
	
	public float totalLossHPWidth;
	
	public virtual void Start () {
		
		if(characterID==1)
		{
			var playerScript=(playerController)playerGameObject.GetComponent(typeof(playerController));
			VIT=playerScript.totalVIT;
		}
		
		if(characterID==2)
		{
			var enemyScript=(enemyController)enemyGameObject.GetComponent(typeof(enemyController));
			VIT=enemyScript.totalVIT;
		}
		
		gameObject.guiTexture.pixelInset = new Rect(Screen.width * x, Screen.height * y, 
		Screen.width * width, Screen.height * height);
		guiWidth=gameObject.guiTexture.pixelInset.width;
		
		// For example, a 576-pixel bar with VIT 2000 gives 0.288 pixels per point.
		eachHPWidth=guiWidth/VIT;//扣1點傷害x掉多少pixel寬度
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if(characterID==1)
		{
        	// The int cast stops the drain once less than one pixel is owed.
        	if((int)totalLossHPWidth>0)
        	{	
         		// Shrinks at five times one hit's pixel loss per second, so a single hit drains in
         		// about 0.2 s; the rate uses the latest damage even when earlier hits are still
         		// queued.
         		var	tempPixelInsetWidth=gameObject.guiTexture.pixelInset.width - damage*eachHPWidth*Time.deltaTime*5;
        		gameObject.guiTexture.pixelInset = new Rect(gameObject.guiTexture.pixelInset.x, gameObject.guiTexture.pixelInset.y,
        		tempPixelInsetWidth, gameObject.guiTexture.pixelInset.height);
        		
        		totalLossHPWidth=totalLossHPWidth-damage*eachHPWidth*Time.deltaTime*5;
        		
        		if(gameObject.guiTexture.pixelInset.width<=0)
				{
					gameObject.guiTexture.pixelInset = new Rect(gameObject.guiTexture.pixelInset.x, gameObject.guiTexture.pixelInset.y,
        				0, gameObject.guiTexture.pixelInset.height);
				}
        	}
      	}
      	else if(characterID==2)
      	{
        	// The enemy bar is mirrored (negative width), so a positive damage owes a negative loss:
        	// it runs while that is below -1, and the width rises toward 0, where the clamp stops it.
        	if((int)totalLossHPWidth<0)
        	{	
         		var tempPixelInsetWidth=gameObject.guiTexture.pixelInset.width - damage*eachHPWidth*Time.deltaTime*5;
        		gameObject.guiTexture.pixelInset = new Rect(gameObject.guiTexture.pixelInset.x, gameObject.guiTexture.pixelInset.y,
        		tempPixelInsetWidth, gameObject.guiTexture.pixelInset.height);
        		
        		totalLossHPWidth=totalLossHPWidth-damage*eachHPWidth*Time.deltaTime*5;
        		
        		if(gameObject.guiTexture.pixelInset.width>=0)
				{
					gameObject.guiTexture.pixelInset = new Rect(gameObject.guiTexture.pixelInset.x, gameObject.guiTexture.pixelInset.y,
        				0, gameObject.guiTexture.pixelInset.height);
				}
        	}
      	}
      	
	}
	
	public virtual void setDamage (int inDamage) {
		
		damage=inDamage;
		
		totalLossHPWidth=totalLossHPWidth+damage*eachHPWidth;
		
	}
}
