using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Has no fields and no behaviour, and Main does nothing.
/// </summary>
[global::System.Serializable]
public class J_EasyJoystickTemplate : UnityEngine.MonoBehaviour
{
	
	public void Main()
	{
	}
	
}
