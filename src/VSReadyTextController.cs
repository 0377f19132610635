using UnityEngine;

[System.Serializable]
public class VSReadyTextController : MonoBehaviour {
	public float x ;
	public float y ;
	public float fontSize ;

	// Use this for initialization
	public virtual void  Start () {
		// Set only in Start, so the text does not follow later screen size changes.
		this.gameObject.guiText.fontSize = (int)(Screen.height * fontSize) ;
		this.gameObject.guiText.pixelOffset = new Vector2( Screen.width * x , Screen.height * y );
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	}
}
