using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example at a scene, each time with its own PlayerPrefs file.</summary>
public static class Play
{
	/// <summary>prefs: lines of "key type value", type int, float or string.</summary>
	public static Runner Start(string scene, params string[] prefs)
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, System.Array.ConvertAll(prefs, p => p.Replace(' ', '\t')));
		System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", path);
		Random.generator = new System.Random(1);
		return new Runner(scene);
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
