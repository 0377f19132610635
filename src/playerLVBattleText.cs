/*
 * Writes the player's level into this GUIText once at start, and never refreshes it.
 */
using UnityEngine;

[System.Serializable]
public class playerLVBattleText : MonoBehaviour
{
	public GameObject playerObject;
	public int level;
	
	public void Start()
	{
		level =  ((playerController)playerObject.GetComponent(typeof(playerController))).getLevel();
		gameObject.guiText.text =  level + "";
	}
	
	public void Update()
	{
	}
	
}
