/*
 * Plays the title and loading scenes through the Play runner: a title tap drives three animators
 * and one sound, and gameLoading lays its art out for 1280 by 720 before gameWorld loads.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void TappingTheTitleAnimatesPlaysTheSoundAndLoadsTheLoadingScene()
	{
		Runner game = Play.Start("0");
		game.Run("click title");
		Assert.True(Play.Find<Animator>("startText").GetBool("stop"));
		Assert.True(Play.Find<Animator>("katana").GetBool("isClick"));
		Assert.True(Play.Find<Animator>("katana2").GetBool("isClick"));
		Assert.Equal(1, Play.Find<AudioSource>("katanaSound").plays);
		Assert.StartsWith("scene: 0 title", game.Run("wait 0.9"));
		game.Run("click title");
		// A second tap leaves the sound count at 1; the loop below then steps single frames until
		// the scene changes, capped at two seconds of game time.
		Assert.Equal(1, Play.Find<AudioSource>("katanaSound").plays);
		while (Engine.sceneName == "0 title" && Time.time < 2) game.Frames(1);
		Assert.Equal("gameLoading", Engine.sceneName);
	}

	[Fact]
	public void LoadingFitsTheArtToTheScreenAndLoadsTheWorld()
	{
		Runner game = Play.Start("0");
		Engine.LoadScene("gameLoading");
		GUITexture background = Play.Find<GUITexture>("gameLoadingBackground"), logo = Play.Find<GUITexture>("gameLoadingLogo");
		GUIText text = Play.Find<GUIText>("gameLoadingText");
		game.Frames(1);
		Assert.Equal(new Rect(-640, -360, 1280, 720), background.pixelInset);
		// 1280 / -1.95 puts the logo's left edge near -656.4, and 1280 / 2.3 makes it about 556.5
		// wide.
		Assert.Equal(1280 / -1.95f, logo.pixelInset.x, 3);
		Assert.Equal(1280 / 2.3f, logo.pixelInset.width, 3);
		Assert.Equal(90, logo.pixelInset.height, 3);
		Assert.Equal(38, text.fontSize);
		Assert.StartsWith("scene: 1 gameWorld", game.Run("show"));
	}
}
