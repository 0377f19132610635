/*
 * A floating damage label on a TextMesh. When the game is running as server or client, it rises
 * along y and z and fades out each frame. The printDamage coroutine sets its text and destroys it
 * after a delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VSHitText : MonoBehaviour {

	public float fontSize ;
	public int damage ;
	public float speedY ;
	public float speedZ ;
	public Color color ;

	// Use this for initialization
	public virtual void  Start () {
		TextMesh tmp = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh)) ;
		tmp.fontSize = (int)(Screen.height * fontSize) ;
	}

	// Update is called once per frame
	public virtual void  Update () {
		if(Network.isServer){
			this.transform.Translate(0, Time.deltaTime * speedY * 1.5f , Time.deltaTime * speedZ * 1.5f) ;
			TextMesh tmp = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh)) ;
			Color tmpColor = tmp.color ;
			// Alpha drops by 2 per second, so a label that starts fully opaque is invisible after
			// 0.5 s.
			tmpColor.a -= Time.deltaTime * 2 ;
			tmp.color = tmpColor ;
		}
		else if(Network.isClient){
			this.transform.Translate(0, Time.deltaTime * speedY * 1.5f , Time.deltaTime * speedZ * 1.5f) ;
			TextMesh tmp = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh)) ;
			Color tmpColor = tmp.color ;
			tmpColor.a -= Time.deltaTime * 2 ;
			tmp.color = tmpColor ;
		}
	}

	//***** method *****//
	public virtual IEnumerator printDamage( int damage ){
		TextMesh tmp = (TextMesh)this.gameObject.GetComponent(typeof(TextMesh)) ;
		// A damage of -1 is the miss marker. Any other value is shown as " -N" for 0.5 s.
		if(damage != -1){
			tmp.text = " -" + damage  ; 
			yield return new WaitForSeconds(0.5f);
			Destroy(this.gameObject) ;
		}else if( damage == -1){
			// A miss uses the inspector color and stays for 1 s.
			tmp.color = color ;
			tmp.text = "Miss"  ; 
			yield return new WaitForSeconds(1);
			Destroy(this.gameObject) ;
		}
	}

}
