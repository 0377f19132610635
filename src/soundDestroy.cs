/*
 * Destroys this object destroyTime seconds (1 by default) after it starts, by waiting inside a
 * coroutine Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class soundDestroy : MonoBehaviour
{
	public float destroyTime = 1.0f;
	
	public IEnumerator Start()
	{
		yield return new WaitForSeconds(destroyTime);
		Destroy(gameObject);
	}
	
	public void Update()
	{
	}
	
}
