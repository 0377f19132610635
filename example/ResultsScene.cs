// The example's scene: Results.
using UnityEngine;

public static partial class Scenes
{
	static void Results()
	{
	}
}
