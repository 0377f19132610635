// The example's scene: VS, the two-player match (scene 8).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Built for level 8 or "VS". No player is placed in the scene; connectionManagement gets two
	/// player prefabs and two position objects instead.
	/// </summary>
	static void VS()
	{
		GameObject logicObject = Obj("GameLogic", 389.6f, 4.3f);
		VSGameLogic logic = Add<VSGameLogic>(logicObject);
		logic.comboSoundBox = SoundBox("comboSoundBox");
		logic.confirmSoundBox = SoundBox("confirmSoundBox");
		// Both timers come from the same VSTimer settings, so they differ only in name and
		// texture.
		logic.timer = VSTimer("timer").transform;
		logic.touchTimer = VSTimer("touchtimer").transform;
		// Here the SpriteRenderer is added to the object that Prefab returns. The panels and the
		// stab get theirs before Prefab is called.
		GameObject drag = Prefab(Obj("drag"));
		Add<SpriteRenderer>(drag).sprite = Sprite("drag");
		logic.panelPrefab1 = Panel("panel1", drag);
		logic.panelPrefab2 = Panel("panel2", drag);
		logic.touchPanel2 = Sprite("touchPanel2");
		GameObject stab = Obj("stab");
		Add<SpriteRenderer>(stab).sprite = Sprite("stab");
		GameObject touchHint = Prefab(Obj("touch"));
		Add<SpriteRenderer>(touchHint).sprite = Sprite("touch");
		// The touch hint becomes a prefab before VSStab stores its transform. The stab object
		// becomes a prefab only after VSStab is added.
		Add<VSStab>(stab).touchPrefab = touchHint.transform;
		logic.stabPrefab = Prefab(stab).transform;
		GameObject comboText = Obj("comboText");
		Add<TextMesh>(comboText);
		Add<VScomboTextController>(comboText).speed = 10;
		logic.comboTextPrefab = Prefab(comboText).transform;

		GameObject modeSelect = Obj("VSModeSelect");
		VSSelectMode select = Add<VSSelectMode>(modeSelect);
		GameObject selectionTimer = Obj("selectionTimer", 0, 0);
		Add<GUITexture>(selectionTimer).texture = Texture("selectionTimer");
		VSSetSelectionTimer st = Add<VSSetSelectionTimer>(selectionTimer);
		st.texture = selectionTimer;
		st.TimerTime = 15; st.x = 0.3f; st.y = 0.92f; st.width = 0.4f; st.height = 0.03f;
		// The selection timer uses the same rectangle as the VSTimer bars (0.3, 0.92, 0.4 wide,
		// 0.03 high) and is stored on the menu as a prefab.
		select.selectionTimer = Prefab(selectionTimer);
		select.SwingAttackSkin = Skin("swingAttack");
		select.StabSkin = Skin("stab");
		select.CounterattackSkin = Skin("counterattack");
		// The buttons at x 0.55, 0.7 and 0.85, each 0.13 wide, leave 0.02 between them, and the
		// last one ends at 0.98.
		select.SwingAttackX = 0.55f; select.StabX = 0.7f; select.CounterattackX = 0.85f;
		select.SwingAttackY = select.StabY = select.CounterattackY = 0.75f;
		select.SwingAttackWidth = select.StabWidth = select.CounterattackWidth = 0.13f;
		select.SwingAttackHeight = select.StabHeight = select.CounterattackHeight = 0.2f;
		Prefab(modeSelect);

		// Here Banner is the static Scenes.Banner, with startX 1 and speed 1.5. The banner starts
		// at x 1 and reaches x -0.5 after one second.
		GameObject ready = Banner("readyTexture");
		Add<ReadyTextureController>(ready);
		// The ready text is a child of the banner and carries the fixed "Ready" string. The round
		// text below starts empty.
		GameObject readyText = Obj("readyText", 0, 0, 0, "Untagged", ready);
		Add<GUIText>(readyText).text = "Ready";
		VSReadyTextController rt = Add<VSReadyTextController>(readyText);
		rt.x = 0.45f; rt.y = 0.5f; rt.fontSize = 0.1f;
		logic.battleTransform = Prefab(ready).transform;
		GameObject round = Banner("roundTexture");
		// The round banner and the back button both hold modeSelect.transform.
		Add<VSPlayerClearRoundTextureController>(round).battleModeSelectPrefab = modeSelect.transform;
		GameObject roundText = Obj("roundText", 0, 0, 0, "Untagged", round);
		Add<GUIText>(roundText);
		VSRoundTextController rnd = Add<VSRoundTextController>(roundText);
		rnd.x = 0.45f; rnd.y = 0.5f; rnd.fontSize = 0.1f;
		logic.playerClearRoundTransform = Prefab(round).transform;

		// Fourteen Logo prefabs are made: five per player, then the win and lose top and bottom
		// pieces, which are stored as transforms.
		logic.player1SwingAttackLogoObject = Logo("player1SwingAttackLogo");
		logic.player1StabLogoObject = Logo("player1StabLogo");
		logic.player1CounterattackLogoObject = Logo("player1CounterattackLogo");
		logic.player1SuccessfulLogoObject = Logo("player1SuccessfulLogo");
		logic.player1UnsuccessfulLogoObject = Logo("player1UnsuccessfulLogo");
		logic.player2SwingAttackLogoObject = Logo("player2SwingAttackLogo");
		logic.player2StabLogoObject = Logo("player2StabLogo");
		logic.player2CounterattackLogoObject = Logo("player2CounterattackLogo");
		logic.player2SuccessfulLogoObject = Logo("player2SuccessfulLogo");
		logic.player2UnsuccessfulLogoObject = Logo("player2UnsuccessfulLogo");
		logic.winGameTopPrefab = Logo("winGameTop").transform;
		logic.winGameBottomPrefab = Logo("winGameBottom").transform;
		logic.loseGameTopPrefab = Logo("loseGameTop").transform;
		logic.loseGameBottomPrefab = Logo("loseGameBottom").transform;

		connectionManagement connection = Add<connectionManagement>(Obj("connectionManagement"));
		connection.gameLogicObject = logicObject;
		// Both position objects share GameLogic's x and stand six units apart on z, at -3 and 3.
		connection.player1Object = Obj("player1Position", 389.6f, 0, -3).transform;
		connection.player2Object = Obj("player2Position", 389.6f, 0, 3).transform;
		connection.playerPrefab = VSPlayer("ninjaModel");
		connection.player2Prefab = VSPlayer("player2");
		// Only the player2 prefab gets the battle music AudioSource.
		Add<AudioSource>(connection.player2Prefab).clip = new AudioClip { name = "battleMusic" };

		GameObject back = Obj("backBtn", 0.92f, 0.88f);
		// An inset starting at (0, 0) puts the corner of the 64 by 64 rectangle on the position
		// point, unlike the centred inset of the battle scene's back button.
		Add<GUITexture>(back).pixelInset = new Rect(0, 0, 64, 64);
		VSBackBtn backBtn = Add<VSBackBtn>(back);
		backBtn.clickColor = Color.white;
		backBtn.clickSoundBox = SoundBox("clickSoundBox");
		backBtn.confirmSoundBox = SoundBox("backConfirmSoundBox");
		backBtn.skin = Skin("backWindow");
		backBtn.battleModeSelectPrefab = modeSelect.transform;
		backBtn.fontSize = 0.03f; backBtn.contentOffset = 0.005f;
		backBtn.windowX = 0.3f; backBtn.windowY = 0.3f; backBtn.windowWidth = 0.4f; backBtn.windowHeight = 0.4f;
		backBtn.continueButtonX = backBtn.exitButtonX = 0.05f;
		backBtn.continueButtonY = 0.1f; backBtn.exitButtonY = 0.25f;
		backBtn.continueButtonWidth = backBtn.exitButtonWidth = 0.3f;
		backBtn.continueButtonHeight = backBtn.exitButtonHeight = 0.1f;
	}

	/// <summary>A player prefab: the controller, its stats, a network view and the children the scripts look up.</summary>
	static GameObject VSPlayer(string name)
	{
		GameObject p = Obj(name);
		Add<abilityCalculate>(p);
		Add<NetworkView>(p);
		Add<Animation>(p);
		VSplayerController c = Add<VSplayerController>(p);
		// Each player prefab carries its own tagged camera as a child, offset (0, 4.3, -7) from
		// the player.
		GameObject camera = Obj("Main Camera", 0, 4.3f, -7, "MainCamera", p);
		Add<Camera>(camera).orthographicSize = 4;
		GameObject hpText = Obj("HPText", 0, 0, 0, "Untagged", p);
		Add<GUIText>(hpText);
		VSHPText ht = Add<VSHPText>(hpText);
		ht.playerGameObject = p;
		ht.x = 0.05f; ht.y = 0.84f; ht.fontSize = 0.04f;
		GameObject bar = Obj("playerHPBar", 0, 0, 0, "Untagged", p);
		Add<GUITexture>(bar).texture = Texture("playerHPBar");
		VSHPController hp = Add<VSHPController>(bar);
		hp.playerGameObject = p;
		hp.characterID = 1;
		hp.x = 0.05f; hp.y = 0.9f; hp.width = 0.3f; hp.height = 0.04f;
		Add<GUITexture>(Obj("playerBattleIcon", 0, 0, 0, "Untagged", p)).texture = Texture("playerBattleIcon");
		GameObject lv = Obj("LVText", 0, 0, 0, "Untagged", p);
		Add<GUIText>(lv);
		Add<VSLVBattleText>(lv).playerObject = p;
		// These two children are assigned to no field here; they are set apart only by their
		// names.
		Obj("playerHitGameObject", 0, 1.2f, 0.3f, "Untagged", p);
		Obj("Blade", 0, 0.44f, 0.04f, "Untagged", p);
		c.playerBladeMeshGameObject = Obj("playerBladeMeshGameObject", 0.3f, 1, 0.3f, "Untagged", p);
		c.swingSoundBox = SoundBox("swingSoundBox");
		c.stabSoundBox = SoundBox("stabSoundBox");
		// Each VSPlayer call builds its own flash, sound boxes, effects and hit text, so the two
		// player prefabs share none of them.
		GameObject flashObject = Obj("flash");
		Add<flash>(flashObject).flashSoundBox = SoundBox("flashSoundBox");
		c.flashGameObject = Prefab(flashObject);
		c.hit = Effect("hit");
		c.DefenseTexture = Effect("DefenseTexture");
		GameObject hitText = Obj("hitText");
		Add<TextMesh>(hitText);
		VSHitText vht = Add<VSHitText>(hitText);
		vht.fontSize = 0.05f; vht.speedY = 1; vht.color = new Color(1, 1, 0, 1);
		c.hitTextTransform = Prefab(hitText);
		c.swingAttackClip = Clip("swingAttack");
		c.stabClip = Clip("stab");
		c.DefenseClip = Clip("defense");
		c.counterattackClip = Clip("counterattack");
		c.idleClip = Clip("idle");
		c.comboConstant = 0.1f;
		return Prefab(p);
	}

	/// <summary>A short hit or parry effect prefab.</summary>
	static Transform Effect(string name)
	{
		// This effect pairs a sprite with getHit, and only the prefab's transform is returned.
		GameObject g = Obj(name);
		Add<SpriteRenderer>(g).sprite = Sprite(name);
		Add<getHit>(g);
		return Prefab(g).transform;
	}

	static GameObject Logo(string name)
	{
		GameObject g = Obj(name);
		Add<GUITexture>(g).texture = Texture(name);
		return Prefab(g);
	}

	/// <summary>
	/// The timer's texture field points back at its own object.
	/// </summary>
	static GameObject VSTimer(string name)
	{
		GameObject g = Obj(name);
		Add<GUITexture>(g).texture = Texture(name);
		VSSetTimer t = Add<VSSetTimer>(g);
		t.texture = g;
		t.TimerTime = 15; t.x = 0.3f; t.y = 0.92f; t.width = 0.4f; t.height = 0.03f;
		return Prefab(g);
	}

	static Transform Panel(string name, GameObject drag)
	{
		// The tag equals the name, so panel1 and panel2 are tagged the same way as in the Battle
		// scene.
		GameObject g = Obj(name, 0, 0, 0, name);
		Add<SpriteRenderer>(g).sprite = Sprite(name);
		Add<Collider2D>(g);
		Add<VSBattleTexture>(g).dragPrefab = drag.transform;
		return Prefab(g).transform;
	}

	/// <summary>
	/// Battle's local Banner hides this one, so only the VS scene uses it.
	/// </summary>
	static GameObject Banner(string name)
	{
		GameObject g = Obj(name);
		Add<GUITexture>(g).texture = Texture(name);
		bannerSlide slide = Add<bannerSlide>(g);
		slide.startX = 1;
		slide.speed = 1.5f;
		return g;
	}
}
