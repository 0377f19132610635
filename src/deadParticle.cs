using UnityEngine;
using System.Collections;

[System.Serializable]
public class deadParticle : MonoBehaviour
{
	// Use this for initialization
	public IEnumerator Start ()
	{
		// Removes the particle object two seconds after it is created.
		yield return new WaitForSeconds(2);
		Destroy(base.gameObject);
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}
}
