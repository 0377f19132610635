// The example's scene: VS.
using UnityEngine;

public static partial class Scenes
{
	static void VS()
	{
	}
}
