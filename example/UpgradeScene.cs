// The example's scene: Upgrade.
using UnityEngine;

public static partial class Scenes
{
	static void Upgrade()
	{
	}
}
