using System.IO;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>Picks swing, drags panel1 onto panel2 combo times, then lets go short of panel2.</summary>
	static string Swing(Runner game, int combo)
	{
		game.Run("press swing");
		game.Run("wait 0.3");
		for (int i = 0; i < combo; i++) { game.Run("drag panel1(Clone) panel2(Clone)"); game.Run("wait 0.3"); }
		return game.Run("drag panel1(Clone) GameLogic");
	}

	/// <summary>Waits until the next mode menu, the clear screen or the game-over screen shows.</summary>
	static string Next(Runner game)
	{
		string s;
		do s = game.Run("wait 0.5"); while (!s.Contains("battleModeSelect(Clone)") && !s.Contains("clearTop") && !s.Contains("gameOverTop") && Time.time < 300);
		return s;
	}

	static int Count(string screen, string name) { return screen.Split(name).Length - 1; }

	static enemyController Enemy() { return GameObject.FindWithTag("enemy").GetComponent<enemyController>(); }

	[Fact]
	public void ARoundOfEachMoveIsResolvedWithItsDamage()
	{
		Runner game = Play.Start("3");
		playerController player = Play.Find<playerController>("player");
		Assert.Contains("battle(Clone): Battle   1/2", game.Run("wait 0.5"));
		Assert.Contains("round(Clone): Round  0", game.Run("wait 1"));
		string s = Next(game);
		Assert.Contains("button \"swing\"", s);
		Assert.Contains("button \"stab\"", s);
		Assert.Contains("button \"counter\"", s);

		// Swing, two combos: each drag brings new panels; letting go ends the round.
		game.Run("press swing");
		Assert.Contains("panel2(Clone)", game.Run("wait 0.3"));
		game.Run("drag panel1(Clone) panel2(Clone)");
		Assert.Contains("timer(Clone)", game.Run("wait 0.3"));
		game.Run("drag panel1(Clone) panel2(Clone)");
		Assert.Contains("comboText: 2 Combo", game.Run("wait 0.3"));
		s = game.Run("drag panel1(Clone) GameLogic");
		Assert.Equal(0, Play.Find<gameLogic>("GameLogic").enemyAttackMode);
		Assert.Contains("playerSuccessfulLogo(Clone)", s);
		Assert.Contains("enemySwingAttackLogo(Clone)", s);
		s = Next(game);
		// STR 300 with combo constant 0.1 hits 300 and 330, less the enemy's DEX 100.
		Assert.Equal(1200 - 200 - 230, Enemy().VIT);
		Assert.Contains("enemyHPText: 770 / 1200", s);
		Assert.True(Play.Find<HPController>("enemyHPBar").gameObject.guiTexture.pixelInset.width > -384);
		// The enemy's swing of 3 (600, 660, 720, less DEX 220) struck back.
		Assert.Equal(2000 - 380 - 440 - 500, player.VIT);
		Assert.Contains("playerHPText: 680 / 2000", s);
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
		s = game.Run("press counter");
		Assert.Contains("playerCounterattackLogo(Clone)", s);
		Assert.Contains("enemyUnsuccessfulLogo(Clone)", s);
		s = Next(game);
		Assert.Equal(770 - 200 - 230, Enemy().VIT);
		Assert.Equal(300, player.VIT);
		Assert.Equal(1, Count(s, "battleModeSelect(Clone)"));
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
		string s = game.Run("wait 4");
		Assert.Contains("deadParticle(Clone)", s);
		s = game.Run("wait 2");
		Assert.True(GameObject.Find("player").transform.position.z > 19);
		Assert.DoesNotContain("enemy,", s);
		Assert.Equal("bossMusic", music.clip.name);
		Assert.Equal(1, music.plays);
		Assert.Contains("battle(Clone): Battle   2/2", s);
		Assert.True(Enemy().boss);
		s = Next(game);
		while (!s.Contains("clearTop") && Time.time < 60)
		{
			Swing(game, 2);
			s = Next(game);
		}
		Assert.Contains("clearTop", s);
		Assert.DoesNotContain("boss,", s);
		Assert.False(music.isPlaying);
		var saved = File.ReadAllText(PlayerPrefs.path);
		Assert.Contains("MaxCombo\tint\t2", saved);
		Assert.Contains("ClearRound\tint\t" + Play.Find<gameLogic>("GameLogic").clearRound, saved);
		Assert.Contains("BattleScene\tint\t1", saved);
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
}
