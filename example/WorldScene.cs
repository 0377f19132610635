// The example's scene: World.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Built for level 1 or "gameWorld". The joysticks, sounds and player are made first because
	/// playerInformation, exitBtn, the zones and the lobby point at them.
	/// </summary>
	static void World()
	{
		GameObject camera = Obj("Main Camera", 107, 8, -30, "MainCamera");
		Add<Camera>(camera);
		GameObject joystick = Obj("joystick"), joystick2 = Obj("joystick2");
		// Sound with prefab set to true gives a sound prefab without soundDestroy, unlike
		// SoundBox. confirmSound is shared by exitBtn, StartBattle and StartMultiBattle.
		GameObject confirmSound = Sound("confirmSound", true), exitSound = Sound("exitSound", true);

		GameObject player = Obj("ninjaModel", 0, 0, 0, "Player");
		Add<Collider>(player);
		Add<abilityCalculate>(player);
		playerInformation info = Add<playerInformation>(player);
		// playerObject points at the same object the playerInformation script is added to.
		info.playerObject = player;
		info.joystickObject = joystick;
		info.joystick2Object = joystick2;
		info.lvTextObject = Text("lvText");
		info.hpTextObject = Text("hpText");
		info.expTextObject = Text("expText");
		info.expBarObject = Obj("expBar", 0.1f, 0.9f);
		// The experience bar starts with a pixel inset of zero width and 16 pixels height.
		Add<GUITexture>(info.expBarObject).pixelInset = new Rect(0, 0, 0, 16);
		info.skin = Skin("tutorial");
		(info.preButtonSkin, info.nextButtonSKin, info.closeButtonSKin) = (Skin("previous"), Skin("next"), Skin("close"));
		// Fills slots 0 to 4 with "tutorial1" to "tutorial5". backgroundTexture must already have
		// at least five slots, because this loop only assigns into it.
		for (int i = 0; i < 5; i++) info.backgroundTexture[i] = Texture("tutorial" + (i + 1));
		(info.windowX, info.windowY, info.windowWidth, info.windowHeight) = (0.1f, 0.1f, 0.8f, 0.8f);
		(info.preButtonX, info.preButtonY, info.preButtonWidth, info.preButtonHeight) = (0.02f, 0.35f, 0.08f, 0.1f);
		(info.nextButtonX, info.nextButtonY, info.nextButtonWidth, info.nextButtonHeight) = (0.7f, 0.35f, 0.08f, 0.1f);
		(info.closeButtonX, info.closeButtonY, info.closeButtonWidth, info.closeButtonHeight) = (0.72f, 0.02f, 0.06f, 0.1f);

		GameObject exit = Obj("exitBtn", 0.95f, 0.9f);
		// The centred inset puts a 64 by 64 pixel rectangle on the point (0.95, 0.9).
		Add<GUITexture>(exit).pixelInset = new Rect(-32, -32, 64, 64);
		Add<AudioSource>(exit).clip = new AudioClip { name = "exitBtn" };
		exitBtn e = Add<exitBtn>(exit);
		(e.playerObject, e.joystickObject, e.joystick2Object, e.confirmSoundBox) = (player, joystick, joystick2, confirmSound);
		(e.skin, e.clickColor) = (Skin("exitWindow"), Color.white);
		(e.windowX, e.windowY, e.windowWidth, e.windowHeight) = (0.3f, 0.3f, 0.4f, 0.4f);
		(e.fontSize, e.contentOffset, e.LabelFontSize) = (0.03f, 0, 0.025f);
		(e.LabelX, e.LabelY, e.LabelWidth, e.LabelHeight) = (0.05f, 0.05f, 0.3f, 0.1f);
		(e.yesButtonX, e.yesButtonY, e.yesButtonWidth, e.yesButtonHeight) = (0.05f, 0.25f, 0.12f, 0.1f);
		(e.noButtonX, e.noButtonY, e.noButtonWidth, e.noButtonHeight) = (0.23f, 0.25f, 0.12f, 0.1f);

		GameObject icon = Obj("battleIcon");
		Add<Collider>(icon);
		// battleScene 3 is the number the scene table gives the battle scene.
		StartBattle start = Add<StartBattle>(icon);
		(start.battleScene, start.confirmSoundBox) = (3, confirmSound);
		GameObject battleZone = Obj("battleZone", 120, 4, -17);
		// The battle and upgrade zones share y and z and sit 25 units apart on x, each with a 10
		// by 10 by 10 collider.
		Add<Collider>(battleZone).size = new Vector3(10, 10, 10);
		triggerEnter t = Add<triggerEnter>(battleZone);
		(t.sceneIconObject, t.player, t.battleScene, t.target) = (Obj("battleIconPoint", 0, 3, 0, "Untagged", battleZone), player, Prefab(icon), camera.transform);

		GameObject upgradeZone = Obj("upgradeZone", 95, 4, -17);
		Add<Collider>(upgradeZone).size = new Vector3(10, 10, 10);
		Add<triggerEnterUpgrade>(upgradeZone);
		GameObject upgrade = Obj("upgrade", 95, 6, -20);
		Add<Collider>(upgrade);
		// StartUpgrade gets the upgrade zone, the player and the exit button, which ties the
		// upgrade trigger to objects built earlier.
		StartUpgrade u = Add<StartUpgrade>(upgrade);
		(u.getUpgardeObject, u.playerObject, u.exitBtnObject) = (upgradeZone, player, exit);

		GameObject lobby = Obj("lobby", 107, 6, -5);
		Add<Collider>(lobby);
		// The lobby reuses confirmSound and is the only user of exitSound.
		StartMultiBattle m = Add<StartMultiBattle>(lobby);
		(m.confirmSoundBox, m.exitSoundBox) = (confirmSound, exitSound);
		(m.windowSkin, m.refreshSkin, m.backBtnSkin) = (Skin("lobbyWindow"), Skin("refresh"), Skin("back"));
		(m.windowX, m.windowY, m.windowWidth, m.windowHeight) = (0.15f, 0.1f, 0.7f, 0.8f);
		(m.backBtnX, m.backBtnY, m.backBtnWidth, m.backBtnHeight) = (0.63f, 0.02f, 0.06f, 0.08f);
		(m.hostLabelX, m.hostLabelY, m.hostLabelWidth, m.hostLabelHeight, m.hostLabelFontSize) = (0.05f, 0.05f, 0.3f, 0.08f, 0.03f);
		(m.roomNameLabelX, m.roomNameLabelY, m.roomNameLabelWidth, m.roomNameLabelHeight, m.roomNameLabelFontSize) = (0.05f, 0.15f, 0.15f, 0.08f, 0.025f);
		(m.roomNameTextFieldX, m.roomNameTextFieldY, m.roomNameTextFieldWidth, m.roomNameTextFieldHeight, m.roomNameTextFieldFontSize) = (0.2f, 0.15f, 0.3f, 0.08f, 0.025f);
		(m.hostButtonX, m.hostButtonY, m.hostButtonWidth, m.hostButtonHeight, m.hostButtonFontSize) = (0.52f, 0.15f, 0.12f, 0.08f, 0.025f);
		(m.joinLabelX, m.joinLabelY, m.joinLabelWidth, m.joinLabelHeight, m.joinLabelFontSize) = (0.05f, 0.3f, 0.3f, 0.08f, 0.03f);
		(m.playerLabelX, m.playerLabelY, m.playerLabelWidth, m.playerLabelHeight, m.playerLabelFontSize) = (0.5f, 0.3f, 0.1f, 0.08f, 0.025f);
		(m.refreshButtonX, m.refreshButtonY, m.refreshButtonWidth, m.refreshButtonHeight) = (0.6f, 0.3f, 0.06f, 0.08f);
		(m.scrollX, m.scrollY, m.scrollWidth, m.scrollHeight) = (0.05f, 0.4f, 0.6f, 0.35f);
		(m.gameListX, m.gameListY, m.gameListWidth, m.gameListHeight) = (0, 0, 0.4f, 0.08f);

		GameObject light = Obj("candle", 100, 6, -10);
		Add<Light>(light);
		Add<candle>(light).flickerSpeed = 5;
		// The two bord objects differ only in their type, 1 and 2.
		Add<bord>(Obj("bordLeft")).type = 1;
		Add<bord>(Obj("bordRight")).type = 2;
	}
}
