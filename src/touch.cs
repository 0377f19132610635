/*
 * On the first click, stops the start animation, starts both katana animations and the sound, then
 * after one second sets loadLevel, which Update turns into loading the gameLoading scene.
 */
using UnityEngine;
using System.Collections;

public class touch : MonoBehaviour {
	public Animator startAnim;
	public Animator katanaAnim;
	public Animator katanaAnim2;
	public bool   loadLevel = false;
	public GameObject katanaSound;

	public bool   isTouch = false;
	
	public AsyncOperation ao;

	public virtual void Start () {
	}

	public virtual IEnumerator OnMouseDown () {
		// isTouch stays true, so later clicks do nothing.
		if(!isTouch){	
			isTouch = true;
			startAnim.SetBool("stop",true);
				
			katanaAnim.SetBool("isClick",true);
			katanaAnim2.SetBool("isClick",true);
			katanaSound.audio.Play();
			yield return new WaitForSeconds(1);
	        loadLevel = true;

		}
	}

	public virtual void Update () {
		if(loadLevel) Application.LoadLevel ("gameLoading");
	}
	
	public virtual void Main () {
	}
}
