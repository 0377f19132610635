// The example's scene: Battle.
using UnityEngine;

public static partial class Scenes
{
	static void Battle()
	{
	}
}
