using UnityEngine;
using System.Collections;

public class clear : MonoBehaviour {
	public bool canClick = false;
	// Use this for initialization
	IEnumerator Start () {
		// Clicks are ignored for the first two seconds.
		yield return new WaitForSeconds(2);
		// Until then a release does nothing.
		canClick = true;//trun this or it will get gamehighscore wrongly.
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseUp()
	{
		if (canClick) {

			Application.LoadLevel(6);
		}
	}
}
