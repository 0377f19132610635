/*
 * Starts the results scene ("6") with a chosen level, experience, rounds cleared, best combo and
 * battle, and checks both the saved PlayerPrefs and the counting-up screen. The saved values are
 * already there right after Start, before any wait or tap, while the screen counts up over time or
 * one stage per tap. The data give a base experience per battle of 0, 150, 400 and 900 for battles
 * 0 to 3 (total minus bonus), and thresholds such as 150 at level 1 and 750 at level 5.
 */
using UnityEngine;
using Xunit;

public class ResultsTests
{
	/// <summary>
	/// Every stat level is 1 and abilityPoint 2, so a level-up shows as abilityPoint 3.
	/// </summary>
	static Runner Results(int level, int exp, int rounds = 3, int combo = 8, int battle = 1)
	{
		return Play.Start("6", "playerLevel int " + level, "playerCurrentExp int " + exp, "abilityPoint int 2", "ClearRound int " + rounds,
			"MaxCombo int " + combo, "BattleScene int " + battle, "playerVITLv int 1", "playerSTRLv int 1", "playerDEXLv int 1", "playerAGILv int 1");
	}

	[Theory]
	[InlineData(5, 700, 6, "404/900", 404f / 900)]
	[InlineData(20, 100, 20, "554/4500", 554f / 4500)]
	public void AResultCountsUpToItsExactValuesIsSavedAndTheLastTapLoadsTheWorld(int level, int exp, int newLevel, string shown, float filled)
	{
		Runner game = Results(level, exp);
		Assert.Equal(newLevel, PlayerPrefs.GetInt("playerLevel"));
		Assert.Equal(newLevel > level ? 3 : 2, PlayerPrefs.GetInt("abilityPoint"));
		Assert.Equal(int.Parse(shown.Split('/')[0]), PlayerPrefs.GetInt("playerCurrentExp"));
		Assert.Contains("LV: " + level + "\n", game.Run("wait 0.5"));
		Assert.True(Play.Find<AudioSource>("results").isPlaying);
		string screen = game.Run("wait 5");
		Assert.Contains("BonusExperience: 304\n", screen);
		Assert.Contains("TotalExperience: 454\n", screen);
		Assert.Contains("LV: " + newLevel + "\n", screen);
		Assert.Contains("Exp: " + shown + "\n", screen);
		Assert.Equal(newLevel > level, screen.Contains("levelUp(Clone), abilityLvUp(Clone)"));
		Assert.False(Play.Find<AudioSource>("results").isPlaying);
		// The bar's full width is 1280 × 0.356; at level 20 with 554 of 4500 it is about 56.1.
		Assert.Equal(filled * 1280 * 0.356f, Play.Find<GUITexture>("expBar").pixelInset.width, 2);
		Assert.StartsWith("scene: 1 gameWorld", game.Run("tap"));
	}

	[Theory]
	[InlineData(3, 8, 1, 304, 454)]
	[InlineData(12, 20, 2, 180, 580)]
	[InlineData(16, 15, 3, 70, 970)]
	[InlineData(10, 6, 0, 132, 132)]
	public void EachTapSkipsAStageOfTheBonusForRoundsAndCombosAndTheBattlesBaseExp(int rounds, int combo, int battle, int bonus, int total)
	{
		Runner game = Results(20, 100, rounds, combo, battle);
		Assert.True(Play.Find<AudioSource>("results").isPlaying);
		Assert.Contains("BonusExperience: " + bonus + "\n", game.Run("tap"));
		Assert.Contains("TotalExperience: " + total + "\n", game.Run("tap"));
		// Exp starts at 100, so the third tap shows 100 plus the total over level 20's 4500.
		Assert.Contains("Exp: " + (100 + total) + "/4500", game.Run("tap"));
		Assert.False(Play.Find<AudioSource>("results").isPlaying);
		Assert.Equal((100 + total) * 1280 * 0.356f / 4500, Play.Find<GUITexture>("expBar").pixelInset.width, 3);
		Assert.Equal(100 + total, PlayerPrefs.GetInt("playerCurrentExp"));
		Assert.Equal(20, PlayerPrefs.GetInt("playerLevel"));
		Assert.StartsWith("scene: 1 gameWorld", game.Run("tap"));
	}

	[Theory]
	[InlineData(5, 296, 6, 0, "0/900")]
	[InlineData(1, 0, 2, 304, "304/300")]
	[InlineData(49, 14600, 50, 0, "0/99999")]
	public void ALevelUpCarriesTheRestIntoOneNewLevelAndReaching50KeepsNoExp(int level, int exp, int newLevel, int newExp, string shown)
	{
		// Level 5 with 296: 296 + 454 = 750, just the threshold, so level 6 with 0; level 49 with
		// 14600 reaches 50, and exp is set to 0 against 99999.
		Runner game = Results(level, exp);
		Assert.Equal(newLevel, PlayerPrefs.GetInt("playerLevel"));
		Assert.Equal(newExp, PlayerPrefs.GetInt("playerCurrentExp"));
		Assert.Equal(3, PlayerPrefs.GetInt("abilityPoint"));
		game.Run("tap");
		game.Run("tap");
		string screen = game.Run("tap");
		Assert.Contains("LV: " + newLevel + "\n", screen);
		Assert.Contains("Exp: " + shown + "\n", screen);
		Assert.Contains("levelUp(Clone), abilityLvUp(Clone)", screen);
	}
}
