/*
 * Runs the world scene through the Play runner to check the first-run tutorial, a restored save,
 * the exit window, and the battle, upgrade and lobby clicks, then calls abilityCalculate directly
 * for its experience and stat formulas. Open windows hide the joysticks and block the zone clicks,
 * and the battle and upgrade clicks write the player's position and level to the PlayerPrefs file
 * before the scene changes.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Reads the name of the window background texture in ninjaModel's playerInformation skin,
	/// which is how the current tutorial page is seen.
	/// </summary>
	static string Page() { return Play.Find<playerInformation>("ninjaModel").skin.window.normal.background.name; }

	[Fact]
	public void FirstRunOpensTheTutorialThatPagesAndWrapsAndCloseTurnsTheJoysticksOn()
	{
		Runner game = Play.Start("1");
		string screen = game.Run("wait 0.1");
		Assert.Contains("lvText: 1\n", screen);
		Assert.Contains("hpText: HP:         2300\n", screen);
		Assert.Contains("expText: 0 / 150\n", screen);
		Assert.Equal(0, Play.Find<GUITexture>("expBar").pixelInset.width);
		Assert.Equal(new Vector3(107.2061f, 3.991943f, -16.88984f), GameObject.Find("ninjaModel").transform.position);
		Assert.Null(GameObject.Find("joystick"));
		Assert.Null(GameObject.Find("joystick2"));
		Assert.Equal("tutorial1", Page());
		// Previous on the first page wraps to tutorial5, and next from there wraps back to
		// tutorial1.
		game.Run("press previous");
		Assert.Equal("tutorial5", Page());
		game.Run("press next");
		Assert.Equal("tutorial1", Page());
		game.Run("press next");
		Assert.Equal("tutorial2", Page());
		Assert.DoesNotContain("window", game.Run("press close"));
		Assert.NotNull(GameObject.Find("joystick"));
		Assert.NotNull(GameObject.Find("joystick2"));
		// The candle's range must have moved off 10 and stay within 0 to 14.
		float range = Play.Find<Light>("candle").range;
		Assert.InRange(range, 0, 14);
		Assert.NotEqual(10, range);
		Vector3 left = GameObject.Find("bordLeft").transform.position, right = GameObject.Find("bordRight").transform.position;
		// The boards sit 5 × 1280 / 720 ≈ 8.89 units on either side of x = 107, at about 98.11 and
		// 115.89.
		Assert.Equal(107 - 5 * 1280 / 720f, left.x, 3);
		Assert.Equal(107 + 5 * 1280 / 720f, right.x, 3);
		Assert.Equal(new Vector3(3, -22, 3), new Vector3(left.y, left.z, right.y));
	}

	[Fact]
	public void AReturningPlayerGetsTheSavedPlaceLevelAndExpBack()
	{
		Runner game = Play.Start("1", "playerPositionX float 110", "playerPositionY float 4", "playerPositionZ float -12",
			"playerRotationY float 90", "playerLevel int 12", "playerVITLv int 3", "playerDEXLv int 2", "playerCurrentExp int 1000");
		string screen = game.Run("show");
		Assert.DoesNotContain("window", screen);
		Assert.Contains("lvText: 12\n", screen);
		// Level 12 falls in the 225-per-level tier, so the exp cap is 12 × 225 = 2700.
		Assert.Contains("hpText: HP:         4700\n", screen);
		Assert.Contains("expText: 1000 / 2700\n", screen);
		// A full bar spans 0.228 of the 1280 width, so 1000 / 2700 of it is about 108.09 pixels.
		Assert.Equal(1280 * 0.228f / 2700 * 1000, Play.Find<GUITexture>("expBar").pixelInset.width, 3);
		Transform player = GameObject.Find("ninjaModel").transform;
		Assert.Equal(new Vector3(110, 4, -12), player.position);
		Assert.Equal(90, player.eulerAngles.y, 3);
		Assert.Equal(2, player.GetComponent<playerInformation>().getDEXLv());
		Assert.NotNull(GameObject.Find("joystick"));
	}

	[Fact]
	public void TheExitWindowClosesOnNoAndSavesAndQuitsOnYes()
	{
		Runner game = Play.Start("1", "playerLevel int 2", "playerCurrentExp int 40");
		string screen = game.Run("click exitBtn");
		Assert.Contains("label \"Are you sure you want to quit?\"", screen);
		// The exit button's sound plays once, and the open window removes the joysticks.
		Assert.Equal(1, Play.Find<AudioSource>("exitBtn").plays);
		Assert.Null(GameObject.Find("joystick"));
		screen = game.Run("press No");
		Assert.DoesNotContain("window", screen);
		Assert.Contains("confirmSound(Clone)", screen);
		Assert.NotNull(GameObject.Find("joystick2"));
		game.Run("click exitBtn");
		// The model moves after the window opens, so the save on Yes must use the current
		// position, 111 and -13.
		game.Run("move ninjaModel 111 4 -13");
		Assert.EndsWith("quit", game.Run("press Yes"));
		Assert.True(game.quit);
		string saved = File.ReadAllText(PlayerPrefs.path);
		Assert.Contains("playerPositionX\tfloat\t111\n", saved);
		Assert.Contains("playerPositionZ\tfloat\t-13\n", saved);
		Assert.Contains("playerLevel\tint\t2\n", saved);
		Assert.Contains("playerCurrentExp\tint\t40\n", saved);
	}

	[Fact]
	public void TheBattleIconComesWithTheZoneAndItsClickSavesAndLoadsTheBattleOnce()
	{
		Runner game = Play.Start("1", "playerLevel int 3", "playerRotationY float 90");
		Assert.Contains("battleIcon(Clone)", game.Run("move ninjaModel 119 4 -15"));
		GameObject icon = GameObject.Find("battleIcon(Clone)");
		Assert.Equal("ninjaModel", icon.transform.parent.name);
		Assert.Equal(33, icon.transform.eulerAngles.x, 3);
		Assert.DoesNotContain("battleIcon(Clone)", game.Run("move ninjaModel 107 4 -15"));
		Assert.Contains("battleIcon(Clone)", game.Run("move ninjaModel 119 4 -15"));
		game.Run("click exitBtn");
		// With the exit window open, the battle click saves nothing, so playerPositionX still
		// reads 0.
		game.Run("click battleIcon(Clone)");
		Assert.Equal(0, PlayerPrefs.GetFloat("playerPositionX"));
		game.Run("press No");
		// This click saves and starts the load; the later move to 118 and the second click leave
		// the saved 119 unchanged, so the battle is entered once.
		game.Run("click battleIcon(Clone)");
		Assert.Null(GameObject.Find("joystick"));
		game.Run("move ninjaModel 118 4 -15");
		Assert.StartsWith("scene: 1 gameWorld", game.Run("click battleIcon(Clone)"));
		Assert.Equal(119, PlayerPrefs.GetFloat("playerPositionX"));
		Assert.Equal(90, PlayerPrefs.GetFloat("playerRotationY"), 3);
		Assert.Equal(3, PlayerPrefs.GetInt("playerLevel"));
		Assert.Contains("playerPositionX\tfloat\t119\n", File.ReadAllText(PlayerPrefs.path));
		Assert.StartsWith("scene: 3 battle", game.Run("wait 1"));
	}

	[Fact]
	public void TheUpgradeClickWorksOnlyInsideTheZoneAndWithoutTheExitWindow()
	{
		Runner game = Play.Start("1", "playerLevel int 4");
		Assert.StartsWith("scene: 1 gameWorld", game.Run("click upgrade"));
		game.Run("move ninjaModel 96 4 -18");
		game.Run("click exitBtn");
		// Inside the zone at (96, 4, -18), the open exit window still blocks the upgrade click.
		Assert.StartsWith("scene: 1 gameWorld", game.Run("click upgrade"));
		Assert.Equal(0, PlayerPrefs.GetFloat("playerPositionX"));
		game.Run("press No");
		Assert.StartsWith("scene: 7 upgrade", game.Run("click upgrade"));
		Assert.Contains("playerPositionX\tfloat\t96\n", File.ReadAllText(PlayerPrefs.path));
		Assert.Equal(4, PlayerPrefs.GetInt("playerLevel"));
	}

	[Fact]
	public void TheLobbyWindowRefreshesClosesAndCreatesAHostedGame()
	{
		Runner game = Play.Start("1", "playerLevel int 5");
		string screen = game.Run("click lobby");
		foreach (string shown in new[] { "label \"Host Game\"", "label \"Location:\"", "field \"Location\"", "button \"Create\"", "label \"Join Game\"", "label \"Player\"", "button \"refresh\"", "button \"back\"" })
			Assert.Contains(shown, screen);
		Assert.Null(GameObject.Find("joystick"));
		screen = game.Run("press refresh");
		Assert.Contains("exitSound(Clone)", screen);
		Assert.DoesNotContain("scroll", screen);
		Assert.DoesNotContain("window", game.Run("press back"));
		Assert.NotNull(GameObject.Find("joystick"));
		game.Run("click lobby");
		// The typed name is cut to its first 20 characters.
		Assert.Contains("field \"A long location name\"", game.Run("type A long location name for a room"));
		Assert.StartsWith("scene: 8 VS", game.Run("press Create"));
		Assert.Equal(1, PlayerPrefs.GetInt("conncetionMode"));
		Assert.Equal("A long location name", PlayerPrefs.GetString("Location"));
		Assert.Equal(5, PlayerPrefs.GetInt("playerLevel"));
		// The file still records playerPositionX as 0 here.
		Assert.Contains("playerPositionX\tfloat\t0\n", File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void CreateWithAnEmptyLocationDoesNothing()
	{
		Runner game = Play.Start("1", "playerLevel int 5");
		game.Run("click lobby");
		game.Run("type ");
		string screen = game.Run("press Create");
		Assert.StartsWith("scene: 1 gameWorld", screen);
		// An empty location leaves the field empty, does not set conncetionMode and writes no
		// Location key.
		Assert.Contains("field \"\"", screen);
		Assert.Equal(0, PlayerPrefs.GetInt("conncetionMode"));
		Assert.DoesNotContain("Location", File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void MaxExpFollowsTheLevelTiers()
	{
		var ability = new abilityCalculate();
		int[] levels = { 0, 1, 10, 11, 20, 21, 30, 31, 40, 41, 49, 50 };
		// The caps follow tiers: 150 per level up to 10, 225 up to 20, 255 up to 30 and 300 up to
		// 49 (41 × 300 = 12300), then 99999 at level 50, with 0 at level 0.
		int[] maxExp = { 0, 150, 1500, 2475, 4500, 5355, 7650, 9300, 12000, 12300, 14700, 99999 };
		for (int i = 0; i < levels.Length; i++) Assert.Equal(maxExp[i], ability.calculateMaxExp(levels[i]));
	}

	[Fact]
	public void StatsGrowWithLevelAndStatLevel()
	{
		var ability = new abilityCalculate();
		Assert.Equal(2300, ability.calculateVITValue(1, 1));
		// STR at level 10 and STR level 3 is 300 + 200 + 18 = 518; DEX and AGI follow the same
		// pattern of a base, a per-level amount and a per-stat-level amount.
		Assert.Equal(300 + 10 * 20 + 3 * 6, ability.calculateSTRValue(10, 3));
		Assert.Equal(220 + 10 * 16 + 3 * 4, ability.calculateDEXValue(10, 3));
		Assert.Equal(300 + 10 * 5 + 3 * 2, ability.calculateAGIValue(10, 3));
	}
}
