/*
 * Spins its object about the world Y axis every frame at speed degrees per second.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class LogoRotate : MonoBehaviour
{
	public float speed;
	
	public void Start()
	{
	}
	
	public void Update()
	{
		// Scaling by deltaTime keeps the rate frame-independent: speed 90 at 0.02 s per frame adds
		// 1.8 degrees.
		float y = this.transform.eulerAngles.y + (Time.deltaTime * this.speed);
		Vector3 eulerAngles = this.transform.eulerAngles;
		eulerAngles.y = y;
		this.transform.eulerAngles = eulerAngles;
	}
	
	public void Main()
	{
	}
	
}
