/*
 * While getUpgardeObject's triggerEnterUpgrade reports enter, canBattle is true. A click then,
 * with the exit button not clicked, saves the player's position, rotation and stats under the
 * shared PlayerPrefs keys and loads scene 7 at once, without a sound or delay.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StartUpgrade : MonoBehaviour
{
	public GameObject getUpgardeObject;
	public GameObject playerObject;
	public GameObject exitBtnObject;
	public bool canBattle;
	// Use this for initialization
	public void Start ()
	{
	
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Looked up every frame; getUpgardeObject must carry a triggerEnterUpgrade component, and
		// canBattle follows its enter flag frame by frame.
		var upgardeScript = ((triggerEnterUpgrade)getUpgardeObject.GetComponent(typeof(triggerEnterUpgrade)));
		if(upgardeScript.enter)
			canBattle = true;
		else
			canBattle = false;
	}
	
	public void OnMouseUp()
	{
		if(((exitBtn)exitBtnObject.GetComponent(typeof(exitBtn))).getClick()==false && canBattle )
		{
			PlayerPrefs.SetFloat("playerPositionX",playerObject.transform.position.x);
			PlayerPrefs.SetFloat("playerPositionY",playerObject.transform.position.y);
			PlayerPrefs.SetFloat("playerPositionZ",playerObject.transform.position.z);
			PlayerPrefs.SetFloat("playerRotationX",playerObject.transform.rotation.eulerAngles.x);
			PlayerPrefs.SetFloat("playerRotationY",playerObject.transform.rotation.eulerAngles.y);
			PlayerPrefs.SetFloat("playerRotationZ",playerObject.transform.rotation.eulerAngles.z);
			var playerInformationScript = ((playerInformation)playerObject.GetComponent(typeof(playerInformation)));
			PlayerPrefs.SetInt("playerLevel",playerInformationScript.getLevel());
			PlayerPrefs.SetInt("playerVITLv",playerInformationScript.getVITLv());
			PlayerPrefs.SetInt("playerDEXLv",playerInformationScript.getDEXLv());
			PlayerPrefs.SetInt("playerSTRLv",playerInformationScript.getSTRLv());
			PlayerPrefs.SetInt("playerAGILv",playerInformationScript.getAGILv());
			PlayerPrefs.SetInt("playerCurrentExp",playerInformationScript.getCurrentExp());
			PlayerPrefs.Save();
			Application.LoadLevel(7);
		}
	}
}
