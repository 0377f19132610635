/*
 * An empty MonoBehaviour whose only method, Main, does nothing.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class J_EasyButtonTemplate : MonoBehaviour
{
	
	public void Main()
	{
	}
	
}
