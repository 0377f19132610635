/*
 * Stretches its object vertically at 8 units of scale per second and destroys it once 0.2 seconds
 * have passed, about 1.6 of growth.
 */
using System;
using UnityEngine;

[Serializable]
public class getHit : MonoBehaviour
{
	public float time;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		float y = transform.localScale.y + Time.deltaTime * 8f;
		Vector3 localScale = transform.localScale;
		localScale.y = y;
		transform.localScale = localScale;
		time += Time.deltaTime;
		if (!(time < 0.2f))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
