/*
 * Draws a health bar as a GUITexture whose width drains toward the player's remaining health.
 * Start sizes the bar from screen fractions and works out the pixels per health point from the
 * player's totalVIT. setDamage adds the pixels to remove to a pending total, and Update drains
 * that total gradually, at five times the damage rate per second. Only characterID 1 animates.
 */
using UnityEngine;

[System.Serializable]
public class VSHPController : MonoBehaviour {
	
	public GameObject playerGameObject ;

	public int characterID  ;
	public int VIT = 10000 ;
	public float x ; // Screen.width * x
	public float y ; // Screen.height * y
	public float width ; // Screen.width * width
	public float height ; // Screen.height * height
	public float guiWidth ;
	/// <summary>
	/// Pixels per health point. With a 300 px bar and totalVIT 10000 this is 0.03.
	/// </summary>
	public float eachHPWidth ; // 每滴血條的寬度
	public int damage ;
	/// <summary>
	/// Pixels still to drain. setDamage raises it and Update lowers it.
	/// </summary>
	public float totalLossHPWidth ;   // 累積要扣血的血條長度

	// Use this for initialization
	public virtual void  Start () {
		VSplayerController tmpScript = (VSplayerController)playerGameObject.GetComponent(typeof(VSplayerController));
		VIT = tmpScript.totalVIT;
		this.gameObject.guiTexture.pixelInset = new Rect(Screen.width * x ,Screen.height * y, Screen.width * width , Screen.height * height );
		guiWidth = this.gameObject.guiTexture.pixelInset.width ;
		eachHPWidth = guiWidth / VIT  ;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
		VSplayerController tmpScript = (VSplayerController)playerGameObject.GetComponent(typeof(VSplayerController));
		// Recomputed each frame so the scale follows any change to totalVIT.
		eachHPWidth = guiWidth / tmpScript.totalVIT  ;
		// Drains only while the pending width, as an integer, is above zero.
		if( characterID == 1 && UnityScript.Lang.UnityBuiltins.parseInt(totalLossHPWidth) > 0){
			Rect inset = this.gameObject.guiTexture.pixelInset ;
			// Damage 500 at 0.03 px per point queues 15 px. Each frame removes 75 × deltaTime px,
			// so the drain lasts about 0.2 s.
			inset.width = inset.width - damage * eachHPWidth * Time.deltaTime * 5 ;
			this.gameObject.guiTexture.pixelInset = inset ;
			totalLossHPWidth -= damage * eachHPWidth * Time.deltaTime * 5 ;
			// One frame's step can overshoot, so the width is clamped at zero.
			if( !(this.gameObject.guiTexture.pixelInset.width > 0) ){
				inset = this.gameObject.guiTexture.pixelInset ;
				inset.width = 0 ;
				this.gameObject.guiTexture.pixelInset = inset ;
			}
		}
	}

	public virtual void setDamage( int inDamage ){
		damage = inDamage ;       // set comming damage
		// Turns the hit into bar pixels using the scale current at the time of the call.
		totalLossHPWidth += damage * eachHPWidth ;     // total damage transform to hp length
	}
}
