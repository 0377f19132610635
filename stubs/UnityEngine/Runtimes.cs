// Stand-in for the Unity engine: the two helpers the scripts take from the engine's script runtimes.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>The whole part of a number, as UnityScript's parseInt gives it.</summary>
		public static int parseInt(float value) { return (int)value; }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Boo's + on a string and another value: the two joined as text.</summary>
		public static string op_Addition(string left, object right) { return left + right; }
	}
}
