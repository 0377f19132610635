using System;
using UnityEngine;
using Object = UnityEngine.Object;

[global::System.Serializable]
public class LogoRotate : UnityEngine.MonoBehaviour
{
	public float speed;
	
	public void Start()
	{
	}
	
	public void Update()
	{
		// Turns about Y by speed degrees per second, whatever the frame rate. A negative speed
		// turns the other way.
		float y = this.transform.eulerAngles.y + (global::UnityEngine.Time.deltaTime * this.speed);
		global::UnityEngine.Vector3 eulerAngles = (global::UnityEngine.Vector3)this.transform.eulerAngles;
		float num = (float)(eulerAngles.y = y);
		this.transform.eulerAngles = eulerAngles;
	}
	
	public void Main()
	{
	}
	
}
