// The start: plays the engine's part around the game's scripts, one typed command a line.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		var runner = new Runner(args.Length > 0 ? args[0] : "0");
		Console.WriteLine(runner.Passed() + runner.Screen());
		string line;
		while (!runner.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(runner.Run(line));
	}
}
