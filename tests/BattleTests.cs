/*
 * Drives the battle scene ("3") through the Runner's text commands (press, click, drag, wait) and
 * checks both the printed screen text and the live controllers' fields. Every test starts with
 * Play.Start, which seeds the random generator with 1 and gives it a fresh PlayerPrefs file, so
 * enemy picks and dodge rolls repeat from run to run. Swing and Next are the shared steps: Swing
 * plays one swing round, and Next waits for the next decision point. Several tests set fields on
 * gameLogic, playerController or enemyController directly and remove the mode menu, so a move or
 * damage is applied without going through the buttons.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>Picks swing, drags panel1 onto panel2 combo times, then lets go short of panel2.</summary>
	static string Swing(Runner game, int combo)
	{
		game.Run("press swingAttack");
		game.Run("wait 0.3");
		for (int i = 0; i < combo; i++) { game.Run("drag panel1(Clone) panel2(Clone)"); game.Run("wait 0.3"); }
		return game.Run("drag panel1(Clone) GameLogic");
	}

	/// <summary>Waits until the next mode menu, the clear screen or the game-over screen shows.</summary>
	static string Next(Runner game)
	{
		string s;
		// The Time.time bound (300 s of game time) makes a battle that never reaches a menu or end
		// screen return its last screen, so the assertions fail instead of the test hanging.
		do s = game.Run("wait 0.5"); while (!s.Contains("battleModeSelect(Clone)") && !s.Contains("clearTop") && !s.Contains("gameOverTop") && Time.time < 300);
		return s;
	}

	/// <summary>
	/// Occurrences of name: "a X b X" split on "X" gives three parts, so 2; the tests use it to
	/// prove exactly one mode menu was spawned.
	/// </summary>
	static int Count(string screen, string name) { return screen.Split(name).Length - 1; }

	/// <summary>
	/// Takes the first active object tagged enemy, so after the first enemy dies this is the boss
	/// (the second test asserts Enemy().boss).
	/// </summary>
	static enemyController Enemy() { return GameObject.FindWithTag("enemy").GetComponent<enemyController>(); }

	[Fact]
	public void ARoundOfEachMoveIsResolvedWithItsDamage()
	{
		Runner game = Play.Start("3");
		playerController player = Play.Find<playerController>("player");
		Assert.Contains("battle(Clone): Battle   1/2", game.Run("wait 0.5"));
		Assert.Contains("round(Clone): Round  0", game.Run("wait 1"));
		string s = Next(game);
		Assert.Contains("button \"swingAttack\"", s);
		Assert.Contains("button \"stab\"", s);
		Assert.Contains("button \"counterattack\"", s);

		// Swing, two combos: each drag brings new panels; letting go ends the round.
		game.Run("press swingAttack");
		Assert.Contains("panel2(Clone)", game.Run("wait 0.3"));
		game.Run("drag panel1(Clone) panel2(Clone)");
		Assert.Contains("timer(Clone)", game.Run("wait 0.3"));
		game.Run("drag panel1(Clone) panel2(Clone)");
		Assert.Contains("comboText: 2 Combo", game.Run("wait 0.3"));
		s = game.Run("drag panel1(Clone) GameLogic");
		// Mode 0 is the swing: the swing logo appears together with it.
		Assert.Equal(0, Play.Find<gameLogic>("GameLogic").enemyAttackMode);
		Assert.Contains("playerSuccessfulLogo(Clone)", s);
		Assert.Contains("enemySwingAttackLogo(Clone)", s);
		s = Next(game);
		// STR 300 with combo constant 0.1 hits 300 and 330, less the enemy's DEX 100.
		Assert.Equal(1200 - 200 - 230, Enemy().VIT);
		Assert.Contains("enemyHPText: 770 / 1200", s);
		// The bar's width only has to differ from its starting value of -384 here; its exact value
		// is not checked.
		Assert.True(Play.Find<HPController>("enemyHPBar").gameObject.guiTexture.pixelInset.width > -384);
		// The enemy's swing of 3 (600, 660, 720, less DEX 220) struck back.
		Assert.Equal(2000 - 380 - 440 - 500, player.VIT);
		Assert.Contains("playerHPText: 680 / 2000", s);
		// A single menu proves the round ended once, not once per hit.
		Assert.Equal(1, Count(s, "battleModeSelect(Clone)"));

		// Stab: the target is tapped once, then the 15 s timer ends the round.
		game.Run("press stab");
		game.Run("wait 0.3");
		game.Run("click stab(Clone)");
		Assert.Contains("touchtimer(Clone)", game.Run("wait 0.3"));
		s = game.Run("wait 15");
		Assert.Contains("playerStabLogo(Clone)", s);
		Assert.Contains("playerUnsuccessfulLogo(Clone)", s);
		s = Next(game);
		// A stab loses to the enemy's swing: its one hit lands and the round ends once.
		Assert.Equal(680 - 380, player.VIT);
		Assert.Equal(770, Enemy().VIT);
		Assert.Equal(1, Count(s, "battleModeSelect(Clone)"));

		// Counter ends the round at once; against a swing it strikes back with the best combo, 2.
		s = game.Run("press counterattack");
		Assert.Contains("playerCounterattackLogo(Clone)", s);
		Assert.Contains("enemyUnsuccessfulLogo(Clone)", s);
		s = Next(game);
		Assert.Equal(770 - 200 - 230, Enemy().VIT);
		Assert.Equal(300, player.VIT);
		Assert.Equal(1, Count(s, "battleModeSelect(Clone)"));
		// One point per round the player won: the three rounds above.
		Assert.Equal(3, Play.Find<gameLogic>("GameLogic").clearRound);
	}

	[Fact]
	public void AKilledEnemyLeadsToTheBossWhoseDeathLeadsToTheResults()
	{
		Runner game = Play.Start("3", "playerSTRLv int 150");
		AudioSource music = Play.Find<AudioSource>("Main Camera");
		Next(game);
		// STR 1200: two hits of 1100 and 1220, less DEX 100, kill the first enemy.
		Swing(game, 2);
		// Four seconds of game time are given for the hits and the death effect to play out before
		// the next check.
		string s = game.Run("wait 4");
		Assert.Contains("deadParticle(Clone)", s);
		s = game.Run("wait 2");
		// The player has to have walked past z 19 toward the second battle.
		Assert.True(GameObject.Find("player").transform.position.z > 19);
		Assert.DoesNotContain("enemy,", s);
		Assert.Equal("bossMusic", music.clip.name);
		Assert.Equal(1, music.plays);
		Assert.Contains("battle(Clone): Battle   2/2", s);
		Assert.True(Enemy().boss);
		s = Next(game);
		// The 60 s bound ends the loop if the boss never dies, so the following assertion fails
		// instead of looping on.
		while (!s.Contains("clearTop") && Time.time < 60)
		{
			Swing(game, 2);
			s = Next(game);
		}
		Assert.Contains("clearTop", s);
		Assert.DoesNotContain("boss,", s);
		Assert.False(music.isPlaying);
		// PlayerPrefs.path is the temporary file Play.Start set through PLAYERPREFS_FILE, so only
		// this test's saves are in it.
		var saved = File.ReadAllText(PlayerPrefs.path);
		Assert.Contains("MaxCombo\tint\t2", saved);
		Assert.Contains("ClearRound\tint\t" + Play.Find<gameLogic>("GameLogic").clearRound, saved);
		Assert.Contains("BattleScene\tint\t1", saved);
		// The first click only starts the scene change; two seconds later a second click lands on
		// the results scene.
		Assert.StartsWith("scene: 3 battle", game.Run("click clearTop"));
		game.Run("wait 2");
		Assert.StartsWith("scene: 6 results", game.Run("click clearTop"));
	}

	[Fact]
	public void ALostBattleShowsTheGameOverScreenAndLeadsToTheWorld()
	{
		Runner game = Play.Start("3");
		string s = Next(game);
		while (!s.Contains("gameOverTop") && Time.time < 100)
		{
			Swing(game, 0);
			s = Next(game);
		}
		Assert.Equal(0, Play.Find<playerController>("player").VIT);
		Assert.Contains("playerHPText: 0 / 2000", s);
		Assert.DoesNotContain("battleModeSelect(Clone)", s);
		Assert.False(Play.Find<AudioSource>("Main Camera").isPlaying);
		Assert.StartsWith("scene: 3 battle", game.Run("click gameOverTop(Clone)"));
		game.Run("wait 2");
		Assert.StartsWith("scene: 1 gameWorld", game.Run("click gameOverTop(Clone)"));
	}

	[Fact]
	public void TheBackButtonPausesWithContinueAndExit()
	{
		Runner game = Play.Start("3");
		Next(game);
		string s = game.Run("click backBtn");
		Assert.Contains("button \"Continue\"", s);
		Assert.Contains("button \"Exit\"", s);
		Assert.DoesNotContain("battleModeSelect(Clone)", s);
		s = game.Run("press Continue");
		Assert.DoesNotContain("Continue", s);
		Assert.Equal(1, Count(game.Run("wait 0.5"), "battleModeSelect(Clone)"));
		game.Run("click backBtn");
		Assert.StartsWith("scene: 1 gameWorld", game.Run("press Exit"));
	}

	[Fact]
	public void TheEnemyFavoursItsStrongMoves()
	{
		Runner game = Play.Start("3");
		Next(game);
		BattleModeSelect menu = Play.Find<BattleModeSelect>("battleModeSelect(Clone)");
		enemyController enemy = Enemy();
		// Strong swing, stab, counter, then the share of 1000 picks expected for modes 0, 1 and 2.
		var cases = new (bool, bool, bool, int, int, int)[]
		{
			(true, false, false, 800, 100, 100), (false, true, false, 100, 800, 100), (false, false, true, 100, 100, 800),
			(true, true, false, 400, 400, 200), (true, false, true, 400, 200, 400), (false, true, true, 200, 400, 400),
			(true, true, true, 333, 333, 333),
		};
		// With 1000 picks per case the allowed spread is ±60, e.g. 740 to 860 for an expected 800,
		// wide enough for the seeded generator.
		foreach (var (swing, stabbing, counter, m0, m1, m2) in cases)
		{
			enemy.strengthSwingAttack = swing; enemy.strengthStab = stabbing; enemy.strengthCounterAttack = counter;
			var picks = new int[3];
			for (int i = 0; i < 1000; i++)
			{
				// Called straight on the menu, so no round is played; only
				// gameLogic.enemyAttackMode is read back after each pick.
				menu.RandomEnemyAttackMode();
				picks[Play.Find<gameLogic>("GameLogic").enemyAttackMode]++;
			}
			Assert.InRange(picks[0], m0 - 60, m0 + 60);
			Assert.InRange(picks[1], m1 - 60, m1 + 60);
			Assert.InRange(picks[2], m2 - 60, m2 + 60);
		}
	}

	[Fact]
	public void DamageIsLoweredByDexAndAgilityCanDodge()
	{
		Runner game = Play.Start("3");
		playerController player = Play.Find<playerController>("player");
		HPController bar = Play.Find<HPController>("playerHPBar");
		Next(game);
		// Removing the menu keeps a mode from being chosen while damage is dealt straight through
		// getDamage.
		Object.Destroy(GameObject.Find("battleModeSelect(Clone)"));
		// DEX 220: a hit of 500 takes 280, a hit at or below DEX takes 1; AGI 300 never dodges.
		player.StartCoroutine(player.getDamage(new[] { 500, 220 }));
		string s = game.Run("wait 0.3");
		Assert.Contains("hitText(Clone):  -280", s);
		Assert.Contains("hitText(Clone):  -1", s);
		Assert.Equal(2000 - 280 - 1, player.VIT);
		Assert.True(bar.gameObject.guiTexture.pixelInset.width < 384);
		Next(game);
		Object.Destroy(GameObject.Find("battleModeSelect(Clone)"));
		// AGI 3120 makes AGI/13 times any roll of 1 to 10 reach 240: every hit misses.
		player.AGI = 3120;
		player.StartCoroutine(player.getDamage(new[] { 5000, 5000 }));
		Assert.Contains("hitText(Clone): Miss", game.Run("wait 0.3"));
		Next(game);
		// 2000 - 280 - 1 = 1719: the two 5000 hits all missed, so VIT is unchanged.
		Assert.Equal(1719, player.VIT);
		// A hit past the remaining VIT leaves 0, not less.
		player.AGI = 300;
		Object.Destroy(GameObject.Find("battleModeSelect(Clone)"));
		player.StartCoroutine(player.getDamage(new[] { 5000 }));
		Assert.Contains("gameOverTop(Clone)", Next(game));
		Assert.Equal(0, player.VIT);
	}

	[Fact]
	public void TheRulesResolveEachPairOfMovesOnce()
	{
		Runner game = Play.Start("3");
		gameLogic logic = Play.Find<gameLogic>("GameLogic");
		playerController player = Play.Find<playerController>("player");
		enemyController enemy = Enemy();
		player.VIT = enemy.VIT = 100000;
		// Player move, enemy move, combo, then whether each side's move succeeds.
		var cases = new (int, int, int, bool, bool)[]
		{
			(0, 0, 0, false, true), (0, 0, 2, true, true), (0, 1, 0, false, true), (0, 1, 2, true, false),
			(0, 2, 0, false, false), (0, 2, 2, false, true), (1, 0, 2, false, true), (1, 1, 0, false, true),
			(1, 1, 2, true, true), (1, 2, 0, false, true), (1, 2, 2, true, false), (2, 0, 0, true, false),
			(2, 1, 0, false, true), (2, 2, 0, false, false),
		};
		foreach (var (p, e, combo, playerWins, enemyWins) in cases)
		{
			Next(game);
			Object.Destroy(GameObject.Find("battleModeSelect(Clone)"));
			// Snapshots taken before the round so each case checks only its own damage.
			int playerVIT = player.VIT, enemyVIT = enemy.VIT;
			logic.playerAttackMode = p; logic.enemyAttackMode = e; logic.combo = combo; logic.nextNum = -1;
			string s = game.Run("wait 0.1");
			Assert.Contains(playerWins ? "playerSuccessfulLogo(Clone)" : "playerUnsuccessfulLogo(Clone)", s);
			Assert.Contains(enemyWins ? "enemySuccessfulLogo(Clone)" : "enemyUnsuccessfulLogo(Clone)", s);
			s = Next(game);
			Assert.Equal(1, Count(s, "battleModeSelect(Clone)"));
			// A side lost VIT exactly when the other side's move succeeded; the VIT of 100000
			// keeps anyone from dying through all fourteen cases.
			Assert.Equal(playerWins, enemy.VIT < enemyVIT);
			Assert.Equal(enemyWins, player.VIT < playerVIT);
		}
	}
}
