/*
 * Places its object at a bottom corner of the screen, 8 units in front of the MainCamera-tagged
 * camera, with the corner chosen by type.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class bord : MonoBehaviour
{
	public int type;
	private Camera cam;
	
	public void Start()
	{
		cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
		// Type 1 selects the bottom-left corner and type 2 the bottom-right; any other value
		// leaves the position unchanged.
		if (this.type == 1)
		{
			this.transform.position = cam.ScreenToWorldPoint(new Vector3(0, 0, 8));
		}
		else
		{
			if (this.type == 2)
			{
				this.transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 8));
			}
		}
	}
	
	public void Main()
	{
	}
	
}
