/*
 * Spawns one hitSoundBox at the origin when the object starts; nothing else runs after that.
 */
using System;
using UnityEngine;

[Serializable]
public class hitSound : MonoBehaviour
{
	public GameObject hitSoundBox;

	public virtual void Start()
	{
		UnityEngine.Object.Instantiate(hitSoundBox, new Vector3(0f, 0f, 0f), Quaternion.identity);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
