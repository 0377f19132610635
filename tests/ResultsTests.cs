using UnityEngine;
using Xunit;

public class ResultsTests
{
	static Runner Results(int level, int exp, int rounds = 3, int combo = 8, int battle = 1)
	{
		return Play.Start("6", "playerLevel int " + level, "playerCurrentExp int " + exp, "abilityPoint int 2", "ClearRound int " + rounds,
			"MaxCombo int " + combo, "BattleScene int " + battle, "playerVITLv int 1", "playerSTRLv int 1", "playerDEXLv int 1", "playerAGILv int 1");
	}

	[Fact]
	public void AResultWithALevelUpCountsUpIsSavedAndTheLastTapLoadsTheWorld()
	{
		Runner game = Results(5, 700);
		Assert.Equal(6, PlayerPrefs.GetInt("playerLevel"));
		Assert.Equal(3, PlayerPrefs.GetInt("abilityPoint"));
		Assert.Equal(404, PlayerPrefs.GetInt("playerCurrentExp"));
		Assert.Contains("LV: 5", game.Run("wait 0.5"));
		Assert.True(Play.Find<AudioSource>("results").isPlaying);
		string screen = game.Run("wait 5");
		Assert.Contains("BonusExperience: 30", screen);
		Assert.Contains("TotalExperience: 45", screen);
		Assert.Contains("LV: 6", screen);
		Assert.Contains("Exp: 404/900", screen);
		Assert.Contains("levelUp(Clone), abilityLvUp(Clone)", screen);
		Assert.False(Play.Find<AudioSource>("results").isPlaying);
		// The fill moves in steps of 2% of the carried 404, so it may end one step past it.
		Assert.InRange(Play.Find<GUITexture>("expBar").pixelInset.width, 404 * 1280 * 0.356f / 900, 413 * 1280 * 0.356f / 900);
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
