using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class gameEnd : MonoBehaviour
{
	//Declaring a bool for allowing the user to be able to click on the End object
	public bool canClick;

	//Called at the start of the game
	//Waits for 2 seconds before allowing the player to click on the object
	public virtual IEnumerator Start()
	{
		// The two-second delay ignores clicks that arrive just as the end screen appears.
		yield return new WaitForSeconds(2);
		canClick = true;
	}

	//Called when the game is running
	public virtual void Update()
	{

	}

	//When the object is released after click, the object will check if the bool 
	//canClick is true and then execute the Application.LoadLevel(1);
	public virtual void OnMouseUp()
	{
		// Loads the level at build index 1; clicks during the delay do nothing.
		if(canClick)Application.LoadLevel(1);
	}

	public virtual void Main()
	{

	}
}
