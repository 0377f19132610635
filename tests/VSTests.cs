using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>Another instance of the example in its own process: commands through stdin, screens from stdout.</summary>
public sealed class Instance : IDisposable
{
	readonly Process process;
	readonly BlockingCollection<string> lines = new BlockingCollection<string>();

	public Instance(string scene, params string[] prefs)
	{
		string path = Path.GetTempFileName();
		File.WriteAllLines(path, Array.ConvertAll(prefs, p => p.Replace(' ', '\t')));
		var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll") + " " + scene) { RedirectStandardInput = true, RedirectStandardOutput = true };
		info.Environment["PLAYERPREFS_FILE"] = path;
		process = Process.Start(info);
		process.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
		process.BeginOutputReadLine();
		Run("").Wait();
	}

	/// <summary>Sends a command; the task ends with the screens printed after it (an unknown command "end" marks their end).</summary>
	public Task<string> Run(string command)
	{
		process.StandardInput.WriteLine(command + "\nend");
		return Task.Run(Read);
	}

	string Read()
	{
		var s = new StringBuilder();
		string line;
		while (lines.TryTake(out line, 60000))
		{
			if (line.StartsWith("unknown command end;")) return s.ToString();
			s.AppendLine(line);
		}
		throw new TimeoutException(s.ToString());
	}

	public void Dispose()
	{
		process.StandardInput.Close();
		if (!process.WaitForExit(5000)) process.Kill();
	}
}

/// <summary>A match on one machine: instance A hosts room "dojo" in its own process, instance B joins it here from the world's lobby.</summary>
public sealed class Match : IDisposable
{
	public readonly Instance host;
	public readonly Runner game;
	public readonly string lobby, joined;

	public Match(string[] hostPrefs, params string[] prefs)
	{
		Environment.SetEnvironmentVariable("MASTERSERVER_FILE", Path.GetTempFileName());
		host = new Instance("8", Join(hostPrefs, "conncetionMode int 1", "Location string dojo"));
		game = Play.Start("1", prefs);
		game.Run("click lobby");
		lobby = game.Run("press refresh");
		joined = game.Run("press dojo");
	}

	static string[] Join(string[] a, params string[] b) { var all = new string[a.Length + b.Length]; a.CopyTo(all, 0); b.CopyTo(all, a.Length); return all; }

	/// <summary>A command on each side at the same time: the host's screen and the joiner's.</summary>
	public (string a, string b) Both(string hostCommand, string command)
	{
		Task<string> a = host.Run(hostCommand);
		string b = game.Run(command);
		return (a.GetAwaiter().GetResult(), b);
	}

	/// <summary>The same command on both sides.</summary>
	public (string a, string b) Both(string command) { return Both(command, command); }

	/// <summary>Runs both sides 0.2 s at a time until the screens show what is looked for (at most 20 s).</summary>
	public (string a, string b) Until(Func<string, string, bool> shown)
	{
		var screens = Both("show");
		for (int i = 0; i < 100 && !shown(screens.a, screens.b); i++) screens = Both("wait 0.2");
		return screens;
	}

	/// <summary>Until both sides show the mode menu (its selection timer has started).</summary>
	public (string a, string b) Menus() { return Until((a, b) => a.Contains("selectionTimer(Clone)") && b.Contains("selectionTimer(Clone)")); }

	public static int Count(string screen, string text) { return Regex.Matches(screen, Regex.Escape(text)).Count; }

	public static HostData[] Hosts() { MasterServer.RequestHostList("roomName"); return MasterServer.PollHostList(); }

	public void Dispose()
	{
		Network.Disconnect();
		host.Dispose();
		Environment.SetEnvironmentVariable("MASTERSERVER_FILE", null);
	}
}

public class VSTests
{
	static readonly string[] Weak = { "playerLevel int 1" }, Strong = { "playerLevel int 50", "playerSTRLv int 50" };

	[Fact]
	public void TheLobbyJoinsAListedRoomWithOnePlayerAndRefusesItFull()
	{
		using var match = new Match(Weak, Weak);
		Assert.Contains("label \"1/2\"", match.lobby);
		Assert.StartsWith("scene: 8 VS", match.joined);
		Assert.Equal((2, 0), (PlayerPrefs.GetInt("conncetionMode"), PlayerPrefs.GetInt("HostData")));
		var (a, b) = match.Both("wait 1");
		Assert.Contains("Player2", a);
		Assert.Contains("Player1", b);
		Assert.True(Network.isClient);
		using var third = new Instance("1", Weak);
		third.Run("click lobby").Wait();
		string screen = third.Run("press refresh").Result;
		Assert.Contains("label \"2/2\"", screen);
		Assert.Contains("button \"dojo\"", screen);
		Assert.StartsWith("scene: 1 gameWorld", third.Run("press dojo").Result);
		Assert.Equal(2, Match.Hosts()[0].connectedPlayers);
	}

	[Fact]
	public void AMatchRunsUntilOneSideIsOutWithTheLoseAndWinScreens()
	{
		using var match = new Match(Strong, Weak);
		var (a, b) = match.Both("wait 1");
		Assert.Equal(2, Match.Count(a + b, "readyText: Ready"));
		Assert.Contains("LVText: 50", b);
		Assert.Contains("HPText: 12000 / 12000", b);
		(a, b) = match.Menus();
		Assert.Contains("button \"swingAttack\"", a);
		Assert.Contains("button \"counterattack\"", b);
		// A stab of two combos against a counter; the touch timer ends the round.
		match.Both("press stab", "press counterattack");
		match.Until((a, b) => a.Contains("stab(Clone)"));
		match.Both("click stab(Clone)", "wait 0.1");
		match.Until((a, b) => a.Contains("stab(Clone)"));
		match.Both("click stab(Clone)", "wait 0.1");
		match.Both("wait 14");
		match.Until((a, b) => GameObject.Find("hitText(Clone)") != null);
		Assert.Equal(" -1364", Play.Find<TextMesh>("hitText(Clone)").text);
		(a, b) = match.Both("wait 0.5");
		Assert.Equal((4, 4), (Match.Count(a, "Logo(Clone)"), Match.Count(b, "Logo(Clone)")));
		(a, b) = match.Both("wait 3");
		Assert.Equal(2, Match.Count(a + b, "HPText: 0 / 2200"));
		Assert.Contains("loseGameTop", b);
		Assert.DoesNotContain("winGameTop", b);
		Assert.Contains("winGameTop", a);
		Assert.DoesNotContain("loseGameTop", a);
		Assert.Empty(Match.Hosts());
	}

	[Fact]
	public void ExitLeavesTheMatchAndTheRoomAndTheOtherSideWins()
	{
		using var match = new Match(Weak, Weak);
		var (a, b) = match.Both("wait 1");
		a = match.host.Run("click backBtn").Result;
		Assert.Contains("button \"Continue\"", a);
		a = match.host.Run("press Exit").Result;
		Assert.StartsWith("scene: 1 gameWorld", a);
		b = match.game.Run("wait 0.2");
		Assert.Contains("winGameTop", b);
		Assert.False(Network.isClient);
		Assert.Empty(Match.Hosts());
	}

	[Fact]
	public void BothSidesResolveARoundAlikeAndTheDamageReachesBoth()
	{
		using var match = new Match(Weak, Weak);
		match.Menus();
		// A swing without a combo against a counter: both fail, nobody is hit.
		match.Both("press swingAttack", "press counterattack");
		match.Until((a, b) => a.Contains("panel1(Clone)"));
		match.Both("drag panel1(Clone) player1Position", "wait 0.1");
		match.Menus();
		// Both swing, one combo each: each side takes 320 - 236 = 84, seen on both screens, and the next round starts once.
		match.Both("press swingAttack");
		match.Until((a, b) => a.Contains("panel1(Clone)") && b.Contains("panel1(Clone)"));
		match.Both("drag panel1(Clone) panel2(Clone)");
		match.Until((a, b) => a.Contains("panel1(Clone)") && b.Contains("panel1(Clone)"));
		match.Both("drag panel1(Clone) player1Position");
		match.Menus();
		var (a, b) = match.Both("wait 1");
		Assert.Equal(4, Match.Count(a + b, "HPText: 2116 / 2200"));
		// Both HP bars here lose 84 of 2200 of their 384 pixels.
		Assert.Equal(new[] { true, true }, Engine.objects.FindAll(g => g.name == "playerHPBar").ConvertAll(g => Math.Abs(g.guiTexture.pixelInset.width - 369.3f) < 1.5f));
		Assert.Equal((1, 1), (Match.Count(a, "VSModeSelect(Clone)"), Match.Count(b, "VSModeSelect(Clone)")));
		// A counter against a swing of one combo: the counter strikes back once, the swinger takes 84.
		match.Both("press swingAttack", "press counterattack");
		match.Until((a, b) => a.Contains("panel1(Clone)"));
		match.Both("drag panel1(Clone) panel2(Clone)", "wait 0.1");
		match.Until((a, b) => a.Contains("panel1(Clone)"));
		match.Both("drag panel1(Clone) player1Position", "wait 0.1");
		match.Menus();
		(a, b) = match.Both("wait 1");
		Assert.Equal(2, Match.Count(a + b, "HPText: 2032 / 2200"));
		Assert.Equal(2, Match.Count(a + b, "HPText: 2116 / 2200"));
		Assert.Equal((1, 1), (Match.Count(a, "VSModeSelect(Clone)"), Match.Count(b, "VSModeSelect(Clone)")));
	}

	[Fact]
	public void AStabWithoutAHitFailsAlikeOnBothSides()
	{
		using var match = new Match(Weak, Weak);
		match.Menus();
		// The host's stab gets no hit against a counter: both fail, and both sides show the four logos before the next round.
		match.Both("press stab", "press counterattack");
		var (a, b) = match.Until((a, b) => a.Contains("Logo(Clone)") && b.Contains("Logo(Clone)"));
		Assert.Equal((4, 4), (Match.Count(a, "Logo(Clone)"), Match.Count(b, "Logo(Clone)")));
		match.Menus();
		// Against a swing of one combo the failed stab flashes on both sides.
		match.Both("press stab", "press swingAttack");
		match.Until((a, b) => b.Contains("panel1(Clone)"));
		match.Both("wait 0.1", "drag panel1(Clone) panel2(Clone)");
		match.Until((a, b) => b.Contains("panel1(Clone)"));
		match.Both("wait 0.1", "drag panel1(Clone) player1Position");
		(a, b) = match.Until((a, b) => a.Contains("flash(Clone)") && b.Contains("flash(Clone)"));
		Assert.Equal((1, 1), (Match.Count(a, "flash(Clone)"), Match.Count(b, "flash(Clone)")));
	}

	[Fact]
	public void NoPickBeforeTheSelectionTimerRunsOutIsNoMove()
	{
		using var match = new Match(Weak, Weak);
		match.Menus();
		var (a, b) = match.Both("wait 15.5");
		VSGameLogic logic = Play.Find<VSGameLogic>("GameLogic");
		Assert.Equal((3, 3), (logic.player1AttackMode, logic.player2AttackMode));
		Assert.DoesNotContain("VSModeSelect(Clone)", a + b);
		match.Menus();
		(a, b) = match.Both("wait 1");
		Assert.Equal(4, Match.Count(a + b, "HPText: 2200 / 2200"));
		Assert.Equal((1, 1), (Match.Count(a, "VSModeSelect(Clone)"), Match.Count(b, "VSModeSelect(Clone)")));
	}
}
