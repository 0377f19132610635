// The example's scene: World.
using UnityEngine;

public static partial class Scenes
{
	static void World()
	{
	}
}
