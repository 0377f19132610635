/*
 * Starts the upgrade scene from a prepared save and checks four things: plus and minus change only
 * a preview, Confirm writes levels and points to PlayerPrefs, Reset refunds the stat levels, and
 * Exit returns to the world without saving.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	/// <summary>
	/// Starts scene 7 with these values stored as int preferences, so each test sets up its own
	/// save.
	/// </summary>
	static Runner Upgrade(int level, int vit, int str, int dex, int agi, int points)
	{
		return Play.Start("7", "playerLevel int " + level, "playerVITLv int " + vit, "playerSTRLv int " + str,
			"playerDEXLv int " + dex, "playerAGILv int " + agi, "abilityPoint int " + points);
	}

	[Fact]
	public void PointsAreSpentTakenBackConfirmedAndReset()
	{
		Runner game = Upgrade(20, 3, 1, 2, 1, 2);
		// At level 20 the expected stats work out as STR 300 + 20·20 + 6 = 706, DEX 220 + 320 +
		// 2·4 = 548, AGI 300 + 100 + 2 = 402 and VIT 2000 + 4000 + 3·100 = 6300.
		Assert.Contains("LV: 20\n  attributePoints: 2\n  VIT: 6300\n  STR: 706\n  DEX: 548\n  AGI: 402\n  VITLv: 3\n  STRLv: 1\n  DEXLv: 2\n  AGILv: 1\n", game.Run("show"));
		game.Run("press up");
		string screen = game.Run("press up");
		Assert.Contains("attributePoints: 0\n", screen);
		Assert.Contains("AGILv: 3\n", screen);
		// Raising AGI from level 1 to 3 at 2 per level previews as +4, while the saved playerAGILv
		// stays 1 until Confirm.
		Assert.Contains("upAGIValueText(Clone): +4\n", screen);
		screen = game.Run("press down");
		Assert.Contains("attributePoints: 1\n", screen);
		Assert.Contains("AGILv: 2\n", screen);
		Assert.Contains("AGI: 402\n", screen);
		Assert.Contains("upAGIValueText(Clone): +2\n", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("playerAGILv"));
		screen = game.Run("press Confirm");
		Assert.Contains("AGI: 404\n", screen);
		Assert.DoesNotContain("upAGIValueText", screen);
		Assert.Contains("playerAGILv\tint\t2", File.ReadAllText(PlayerPrefs.path));
		Assert.Contains("abilityPoint\tint\t1", File.ReadAllText(PlayerPrefs.path));
		screen = game.Run("press Reset");
		// Reset refunds every level above 1: 1 unspent point plus 2 from VIT, 1 from DEX and 1
		// from AGI gives 5.
		Assert.Contains("attributePoints: 5\n  VIT: 6100\n  STR: 706\n  DEX: 544\n  AGI: 402\n  VITLv: 1\n  STRLv: 1\n  DEXLv: 1\n  AGILv: 1\n", screen);
		Assert.DoesNotContain("\"Reset\"", screen);
		Assert.DoesNotContain("\"Reset\"", game.Run("press Confirm"));
		Assert.Equal(5, PlayerPrefs.GetInt("abilityPoint"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerVITLv"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerDEXLv"));
	}

	[Theory]
	[InlineData(0, "VIT", "+100")]
	[InlineData(1, "STR", "+6")]
	[InlineData(2, "DEX", "+4")]
	[InlineData(3, "AGI", "+2")]
	public void PlusIsRefusedAtZeroPointsAndMinusTakesBackOnlyUnconfirmedPoints(int row, string stat, string preview)
	{
		Runner game = Upgrade(10, 2, 2, 2, 2, 1);
		game.Run("press up #" + (row + 1));
		// The second plus is refused because the single point is already spent, so the level stays
		// at 3.
		string screen = game.Run("press up #" + (row + 1));
		Assert.Contains("attributePoints: 0\n", screen);
		Assert.Contains(stat + "Lv: 3\n", screen);
		Assert.Contains("up" + stat + "ValueText(Clone): " + preview + "\n", screen);
		game.Run("press down #" + (row + 1));
		// The second minus is refused because level 2 is the saved level, and the preview text is
		// gone.
		screen = game.Run("press down #" + (row + 1));
		Assert.Contains("attributePoints: 1\n", screen);
		Assert.Contains(stat + "Lv: 2\n", screen);
		Assert.DoesNotContain("ValueText", screen);
	}

	[Theory]
	[InlineData(19, 3, 1, false)]
	[InlineData(20, 1, 1, false)]
	[InlineData(20, 1, 2, true)]
	public void ResetShowsFromLevel20WhenTheSavedStatLevelsAreNotAll1(int level, int vit, int agi, bool shown)
	{
		// Reset needs level 20 or more and at least one saved stat level above 1.
		Runner game = Upgrade(level, vit, 1, 1, agi, 0);
		Assert.Equal(shown, game.Run("show").Contains("\"Reset\""));
	}

	[Fact]
	public void ExitLeavesWithoutSaving()
	{
		Runner game = Upgrade(20, 3, 1, 1, 1, 2);
		game.Run("press up");
		game.Run("press Reset");
		Assert.StartsWith("scene: 1 gameWorld", game.Run("press Exit"));
		Assert.Equal(3, PlayerPrefs.GetInt("playerVITLv"));
		Assert.Equal(2, PlayerPrefs.GetInt("abilityPoint"));
	}
}
