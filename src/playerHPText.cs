/*
 * Shows the player's current VIT against its total as "VIT / total" in this GUIText, with its size
 * and position given as fractions of the screen. Start reads the total once, and Update refreshes
 * the layout and the current VIT every frame.
 */
using UnityEngine;

[System.Serializable]
public class playerHPText : MonoBehaviour
{
	public GameObject playerGameObject;
	public float x;
	public float y;
	public float fontSize;
	public int totalVIT;
	public int VIT;
	
	public void Start()
	{
		// The font size scales with screen height: for example, fontSize 0.05 on a 600-pixel-high
		// screen gives 30.
		gameObject.guiText.fontSize =  (int)(Screen.height * fontSize);
		gameObject.guiText.pixelOffset =  new Vector2(Screen.width * x, Screen.height * y);
		playerController script= (playerController) playerGameObject.GetComponent(typeof(playerController));
		// The total is read only here, so later changes to the controller's totalVIT are not
		// shown.
		totalVIT =  script.totalVIT;
	}
	
	public void Update()
	{
		gameObject.guiText.fontSize =  (int)(Screen.height * fontSize);
		gameObject.guiText.pixelOffset =  new Vector2(Screen.width * x, Screen.height * y);
		playerController script= (playerController) playerGameObject.GetComponent(typeof(playerController));
		VIT =  script.VIT;
		gameObject.guiText.text =  VIT + " / " + totalVIT;
	}
	
}
