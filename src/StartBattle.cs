/*
 * When the object is clicked and the exit button's getClick() is false, hides both joysticks,
 * spawns the confirm sound object, writes the player's position, rotation and stats into
 * PlayerPrefs, waits one second and loads scene battleScene. Start finds the player, exit button
 * and joysticks by name, so they must be in the scene before the first click.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartBattle : MonoBehaviour
{
	public GameObject playerObject;
	public GameObject exitBtnObject;
	public int battleScene;
	public GameObject confirmSoundBox;
	public GameObject joystickObject;
	public GameObject joystick2Object;
	/// <summary>
	/// Set on the first accepted click and not cleared by this class, so the transition runs at
	/// most once per instance, and clicks during the one-second wait are ignored.
	/// </summary>
	public bool enter;
	// Use this for initialization
	public void Start ()
	{
		playerObject=GameObject.Find("ninjaModel");
		exitBtnObject=GameObject.Find("exitBtn");
		joystickObject=GameObject.Find("joystick");
		joystick2Object=GameObject.Find("joystick2");
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}
	
	/// <summary>
	/// Returning IEnumerator makes Unity run this handler as a coroutine, which allows the wait
	/// before the level change.
	/// </summary>
	public IEnumerator OnMouseUp()
	{
		if(((exitBtn)exitBtnObject.GetComponent(typeof(exitBtn))).getClick()==false && enter==false)
		{
			enter=true;
			joystickObject.SetActive(false);
			joystick2Object.SetActive(false);
			Instantiate(confirmSoundBox,new Vector3(0,0,0),Quaternion.identity);
			// These keys are also written by StartMultiBattle and StartUpgrade.
			PlayerPrefs.SetFloat("playerPositionX",playerObject.transform.position.x);
			PlayerPrefs.SetFloat("playerPositionY",playerObject.transform.position.y);
			PlayerPrefs.SetFloat("playerPositionZ",playerObject.transform.position.z);
			// The player object must carry a playerInformation component; its stats are read only
			// after the position has been saved.
			var playerInformationScript = ((playerInformation)playerObject.GetComponent(typeof(playerInformation)));
			PlayerPrefs.SetFloat("playerRotationX",playerObject.transform.rotation.eulerAngles.x);
			PlayerPrefs.SetFloat("playerRotationY",playerObject.transform.rotation.eulerAngles.y);
			PlayerPrefs.SetFloat("playerRotationZ",playerObject.transform.rotation.eulerAngles.z);
			PlayerPrefs.SetInt("playerLevel",playerInformationScript.getLevel());
			PlayerPrefs.SetInt("playerVITLv",playerInformationScript.getVITLv());
			PlayerPrefs.SetInt("playerDEXLv",playerInformationScript.getDEXLv());
			PlayerPrefs.SetInt("playerSTRLv",playerInformationScript.getSTRLv());
			PlayerPrefs.SetInt("playerAGILv",playerInformationScript.getAGILv());
			PlayerPrefs.SetInt("playerCurrentExp",playerInformationScript.getCurrentExp());
			PlayerPrefs.Save();
			// Until the scene changes, the enter flag blocks any repeat of this block.
			yield return new WaitForSeconds(1);
			Application.LoadLevel(battleScene);
		}
	}
}
