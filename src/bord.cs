using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Places this object at a bottom screen corner, 8 units in front of the main camera. Any type
/// other than 1 or 2 leaves it where it is.
/// </summary>
[global::System.Serializable]
public class bord : UnityEngine.MonoBehaviour
{
	public int type;
	private UnityEngine.Camera cam;
	
	public void Start()
	{
		cam = ((global::UnityEngine.GameObject)global::UnityEngine.GameObject.FindGameObjectWithTag("MainCamera")).camera;
		if (this.type == 1)
		{
			// Screen point (0, 0) is the bottom-left corner.
			this.transform.position = cam.ScreenToWorldPoint(new global::UnityEngine.Vector3((float)0, (float)0, (float)8));
		}
		else
		{
			if (this.type == 2)
			{
				// Screen point (Screen.width, 0) is the bottom-right corner.
				this.transform.position = cam.ScreenToWorldPoint(new global::UnityEngine.Vector3((float)global::UnityEngine.Screen.width, (float)0, (float)8));
			}
		}
	}
	
	public void Main()
	{
	}
	
}
