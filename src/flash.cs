using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class flash : MonoBehaviour
{
	//Used to declare a flash noise
	public GameObject flashSoundBox;

	//Called at the start of the game
	//Uses a yield that waits for the flash noise to play and destroy itself after
	public virtual IEnumerator Start()
	{
		// The sound box is a separate object, so destroying this object does not remove it.
		Instantiate(flashSoundBox, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
		// The half-second wait keeps the flash object alive briefly after spawning its sound
		// before it is destroyed.
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}

	//Called when the game is running
	public virtual void Update()
	{

	}

	public virtual void Main()
	{
	}
}
