using UnityEngine;

[System.Serializable]
public class VSLVBattleText : MonoBehaviour {

	public GameObject playerObject ;
	public int level ;

	// Use this for initialization
	public virtual void  Start () {
		// Level is read once in Start and never refreshed.
		level = ((VSplayerController)playerObject.GetComponent(typeof(VSplayerController))).getLevel() ;
		this.gameObject.guiText.text = level + "" ;
	}
	
	// Update is called once per frame
	public virtual void  Update () {
	
	}
}
