// The example's scene: Battle.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scenes.Build runs this for level 3 or the name "battle". It only creates objects and wires
	/// them, and each object is built before any field that points at it is set.
	/// </summary>
	static void Battle()
	{
		GameObject logicObject = Obj("GameLogic");
		gameLogic logic = Add<gameLogic>(logicObject);
		// Tagged "MainCamera". The same object is later handed to the boss music zone as
		// sc.mainCam. Its AudioSource gets a clip made only with a name, so the clip holds no
		// sound data.
		GameObject cam = Obj("Main Camera", 389.65f, 4.3f, -10, "MainCamera");
		Add<Camera>(cam).orthographicSize = 4.5f;
		Add<AudioSource>(cam).clip = new AudioClip { name = "battleMusic" };

		// Prefabs: sound boxes, effects, texts, panels, banners and screens.
		GameObject Gui(string name) { GameObject g = Obj(name, 0.5f, 0.5f); Add<GUITexture>(g).texture = Texture(name); return g; }
		// TimerBar gives a GUI texture a setTimer whose texture points back at its own object.
		// Both "timer" and "touchtimer" are built with it, so the two bars share the TimerTime of
		// 15 and the same rectangle.
		GameObject TimerBar(string name)
		{
			GameObject g = Gui(name);
			setTimer t = Add<setTimer>(g);
			t.TimerTime = 15; t.texture = g; t.x = -0.4f; t.y = 0.4f; t.width = 0.8f; t.height = 0.02f;
			return Prefab(g);
		}
		// Inside Battle, this local Banner hides the static Scenes.Banner. It returns the object
		// without calling Prefab, so controllers can be added first and Prefab is applied when the
		// logic fields are set.
		GameObject Banner(string name)
		{
			GameObject g = Obj(name);
			Add<GUITexture>(g).texture = Texture(name);
			Add<GUIText>(g);
			// Only speed is set, so startX stays 0. Start moves the banner to x 0, and each Update
			// subtracts speed times Time.deltaTime, so the banner is at x -0.5 after half a
			// second.
			Add<bannerSlide>(g).speed = 1;
			return g;
		}
		GameObject hitTextPrefab = Obj("hitText");
		Add<TextMesh>(hitTextPrefab);
		hitText ht = Add<hitText>(hitTextPrefab);
		ht.fontSize = 0.05f; ht.speedY = 1; ht.color = Color.gray;
		Prefab(hitTextPrefab);
		GameObject hitEffect = Obj("hit");
		Add<getHit>(hitEffect);
		Add<hitSound>(hitEffect).hitSoundBox = SoundBox("hitSound");
		Prefab(hitEffect);
		GameObject defense = Obj("defense");
		Add<DefSound>(defense).counterAttackSoundBox = SoundBox("defenseSound");
		Prefab(defense);
		GameObject flashPrefab = Obj("flash");
		Add<flash>(flashPrefab).flashSoundBox = SoundBox("flashSound");
		Prefab(flashPrefab);
		GameObject dead = Obj("deadParticle");
		Add<deadParticle>(dead);
		Prefab(dead);
		// These four boxes are shared. Swing and stab go to the player and to each enemy, select
		// goes to the mode menu and the back button, and confirm goes to gameLogic and the back
		// button.
		GameObject swingSound = SoundBox("swingSound"), stabSound = SoundBox("stabSound"), selectSound = SoundBox("selectSound"), confirmSound = SoundBox("confirmSound");

		GameObject drag = Obj("drag"), timer = TimerBar("timer");
		Add<dragAnimation>(drag).speedX = 1;
		Prefab(drag);
		GameObject panel1 = Obj("panel1", 0, 0, 0, "panel1"), panel2 = Obj("panel2", 0, 0, 0, "panel2");
		// Both panels get the same "touchPanel1" sprite, a 2D collider and a battleTexture that
		// share one drag prefab and one timer. Each panel is tagged with its own name, and
		// logic.touchPanel2 holds the second sprite.
		foreach (GameObject panel in new[] { panel1, panel2 })
		{
			Add<SpriteRenderer>(panel).sprite = Sprite("touchPanel1");
			Add<Collider2D>(panel);
			battleTexture bt = Add<battleTexture>(panel);
			bt.dragPrefab = drag.transform;
			bt.timer = timer.transform;
			Prefab(panel);
		}
		GameObject touchMark = Obj("touch");
		touchAnimation ta = Add<touchAnimation>(touchMark);
		ta.speedX = -1; ta.speedY = -1;
		GameObject stabTarget = Obj("stab");
		stab st = Add<stab>(stabTarget);
		// The touch mark becomes a prefab only here, inline. The stab gets its own "touchtimer"
		// bar instead of the panels' timer.
		st.touchPrefab = Prefab(touchMark).transform;
		st.timer = TimerBar("touchtimer").transform;
		GameObject comboText = Obj("comboText");
		Add<TextMesh>(comboText);
		Add<comboTextController>(comboText).speed = 10;
		GameObject comboEffect = Obj("comboEffect");
		Add<deadParticle>(comboEffect);
		// comboEffectObject goes on comboText, not on comboEffect. The combo text object ends up
		// with TextMesh, comboTextController and comboEffectObject, and comboEffect is reached
		// only through this prefab field.
		Add<comboEffectObject>(comboText).comboEffectTexturePrefab = Prefab(comboEffect).transform;

		GameObject menu = Obj("battleModeSelect");
		BattleModeSelect select = Add<BattleModeSelect>(menu);
		select.selectSoundBox = selectSound;
		select.SwingAttackSkin = Skin("swingAttack"); select.StabSkin = Skin("stab"); select.CounterattackSkin = Skin("counterattack");
		// The three buttons share one row: x 0.1, 0.4 and 0.7 with width 0.2 give the spans
		// 0.1–0.3, 0.4–0.6 and 0.7–0.9, with 0.1 between each pair.
		select.SwingAttackX = 0.1f; select.StabX = 0.4f; select.CounterattackX = 0.7f;
		select.SwingAttackY = select.StabY = select.CounterattackY = 0.7f;
		select.SwingAttackWidth = select.StabWidth = select.CounterattackWidth = 0.2f;
		select.SwingAttackHeight = select.StabHeight = select.CounterattackHeight = 0.2f;
		Prefab(menu);
		GameObject battleBanner = Banner("battle");
		Add<battleTextureController>(battleBanner);
		battleTextController btc = Add<battleTextController>(battleBanner);
		btc.fontSize = 0.1f; btc.x = 0.4f; btc.y = 0.5f;
		GameObject roundBanner = Banner("round");
		Add<playerClearRoundTextureController>(roundBanner).battleModeSelectPrefab = menu.transform;
		playerClearRoundTextController rtc = Add<playerClearRoundTextController>(roundBanner);
		rtc.fontSize = 0.1f; rtc.x = 0.4f; rtc.y = 0.5f;
		GameObject clearTop = Gui("clearTop"), clearBottom = Gui("clearBottom"), overTop = Gui("gameOverTop"), overBottom = Gui("gameOverBottom");
		Add<clear>(clearTop); Add<clear>(clearBottom); Add<gameEnd>(overTop); Add<gameEnd>(overBottom);

		logic.battleScene = 1; logic.totalRound = 2;
		logic.confirmSoundBox = confirmSound; logic.comboSoundBox = SoundBox("comboSound");
		logic.playerSwingAttackLogoObject = Prefab(Gui("playerSwingAttackLogo"));
		logic.playerStabLogoObject = Prefab(Gui("playerStabLogo"));
		logic.playerCounterattackLogoObject = Prefab(Gui("playerCounterattackLogo"));
		logic.playerSuccessfulLogoObject = Prefab(Gui("playerSuccessfulLogo"));
		logic.playerUnsuccessfulLogoObject = Prefab(Gui("playerUnsuccessfulLogo"));
		logic.enemySwingAttackLogoObject = Prefab(Gui("enemySwingAttackLogo"));
		logic.enemyStabLogoObject = Prefab(Gui("enemyStabLogo"));
		logic.enemyCounterattackLogoObject = Prefab(Gui("enemyCounterattackLogo"));
		logic.enemySuccessfulLogoObject = Prefab(Gui("enemySuccessfulLogo"));
		logic.enemyUnsuccessfulLogoObject = Prefab(Gui("enemyUnsuccessfulLogo"));
		// The banners become prefabs only now, after their texture, text and controller components
		// were added.
		logic.battleTransform = Prefab(battleBanner).transform;
		logic.playerClearRoundTransform = Prefab(roundBanner).transform;
		logic.clearTop = Prefab(clearTop).transform; logic.clearBottom = Prefab(clearBottom).transform;
		logic.gameOverTop = Prefab(overTop).transform; logic.gameOverBottom = Prefab(overBottom).transform;
		logic.stabPrefab = Prefab(stabTarget).transform;
		logic.panelPrefab1 = panel1.transform; logic.panelPrefab2 = panel2.transform;
		logic.touchPanel2 = Sprite("touchPanel2");
		logic.comboTextPrefab = Prefab(comboText).transform;

		// The player, standing at the first waypoint; the fighters face +z.
		GameObject player = Obj("player", 0, 0, 0, "Player");
		Add<Collider>(player);
		Add<Animation>(player);
		Add<abilityCalculate>(player);
		playerController pc = Add<playerController>(player);
		pc.swingSoundBox = swingSound; pc.stabSoundBox = stabSound; pc.gameLogicGameObject = logicObject;
		// Obj sets the parent before localPosition, so these offsets are relative to the player:
		// (0, 1, 0) for the hit point and (0.3, 1, 0.3) for the blade.
		pc.playerHitGameObject = Obj("playerHitGameObject", 0, 1, 0, "Untagged", player);
		pc.playerBladeMeshGameObject = Obj("playerBlade", 0.3f, 1, 0.3f, "Untagged", player);
		pc.flashGameObject = flashPrefab;
		pc.swingAttackClip = Clip("swingAttack"); pc.stabClip = Clip("stab"); pc.DefenseClip = Clip("defense");
		pc.counterattackClip = Clip("counterattack"); pc.runClip = Clip("run"); pc.idleClip = Clip("idle");
		pc.DefenseTexture = defense.transform; pc.hit = hitEffect.transform; pc.hitTextTransform = hitTextPrefab;
		pc.comboConstant = 0.1f; pc.speed = 10; pc.animationWaitingTimeConstant = 0.1f;
		logic.playerGameObject = player;
		GameObject playerBar = Gui("playerHPBar");
		HPController playerHP = Add<HPController>(playerBar);
		// characterID 1 with a player reference marks this bar as the player's. Each enemy bar
		// uses characterID 2 with an enemy reference and mirrors the signs of x and width: 0.45
		// and -0.3, against -0.45 and 0.3 here.
		playerHP.playerGameObject = player; playerHP.characterID = 1;
		playerHP.x = -0.45f; playerHP.y = 0.4f; playerHP.width = 0.3f; playerHP.height = 0.03f;
		pc.playerHPBarGameObject = playerBar;
		playerHPText pht = Add<playerHPText>(Text("playerHPText"));
		pht.playerGameObject = player; pht.fontSize = 0.04f; pht.x = 0.05f; pht.y = 0.85f;
		GameObject lv = Text("playerLV");
		Add<playerLVBattleText>(lv).playerObject = player;

		// Two enemies, each woken at its waypoint; the second is the boss.
		GameObject Enemy(string name, float z, bool boss, int vit, int dex, int str, int minCombo, int maxCombo, bool swing, bool stabbing, bool counter)
		{
			GameObject e = Obj(name, 0, 0, z, "enemy");
			Add<Animation>(e);
			enemyController ec = Add<enemyController>(e);
			ec.swingSoundBox = swingSound; ec.stabSoundBox = stabSound; ec.playerGameObject = player; ec.gameLogicGameObject = logicObject;
			ec.ninjaModelHitGameObject = Obj("ninjaModelHitGameObject", 0, 1, 0, "Untagged", e);
			ec.flashGameObject = flashPrefab;
			ec.boss = boss; ec.totalVIT = ec.VIT = vit; ec.DEX = dex; ec.STR = str; ec.comboConstant = 0.1f;
			ec.minCombo = minCombo; ec.maxCombo = maxCombo;
			ec.strengthSwingAttack = swing; ec.strengthStab = stabbing; ec.strengthCounterAttack = counter;
			ec.idleClip = Clip("enemyIdle"); ec.swingAttackClip = Clip("enemySwingAttack"); ec.stabClip = Clip("enemyStab");
			ec.DefenseClip = Clip("enemyDefense"); ec.counterattackClip = Clip("enemyCounterattack");
			ec.hitTextTransform = hitTextPrefab; ec.enemyDeadParticleTransform = dead.transform; ec.animationWaitingTimeConstant = 0.1f;
			GameObject bar = Gui("enemyHPBar");
			// Gui takes no parent, so the bar is moved under the enemy afterwards. The HP text
			// below is parented through Obj instead.
			bar.transform.parent = e.transform;
			HPController hp = Add<HPController>(bar);
			hp.enemyGameObject = e; hp.characterID = 2;
			hp.x = 0.45f; hp.y = 0.4f; hp.width = -0.3f; hp.height = 0.03f;
			ec.enemyHPBarGameObject = bar;
			GameObject text = Obj("enemyHPText", 0, 0, 0, "Untagged", e);
			Add<GUIText>(text);
			enemyHPText eht = Add<enemyHPText>(text);
			eht.enemyGameObject = e; eht.fontSize = 0.04f; eht.x = 0.75f; eht.y = 0.85f;
			// The waypoint is a root object three units before its enemy on z. The first enemy at
			// z 3 gets a waypoint at z 0, where the player starts, and the boss at z 23 gets one
			// at z 20.
			GameObject waypoint = Obj("waypoint", 0, 0, z - 3, "waypoint");
			Add<Collider>(waypoint);
			triggerWaypoint tw = Add<triggerWaypoint>(waypoint);
			tw.enemyGameObject = e; tw.gameLogicGameObject = logicObject; tw.playerGameObject = player;
			tw.enemyBladeGameObject = Obj("enemyBlade", -0.3f, 1, -0.3f, "Untagged", e);
			e.SetActive(false);
			return e;
		}
		// Only the first enemy is kept in logic.enemyGameObject; the boss is reachable only
		// through its waypoint. The boss has VIT 1500, DEX 150 and STR 700 against 1200, 100 and
		// 600, and combos of 2 to 5 against 1 to 4.
		logic.enemyGameObject = Enemy("enemy", 3, false, 1200, 100, 600, 1, 4, true, false, false);
		Enemy("boss", 23, true, 1500, 150, 700, 2, 5, false, true, true);
		// At z 10, the music zone lies between the first enemy's waypoint at z 0 and the boss's
		// waypoint at z 20.
		GameObject zone = Obj("bossMusicZone", 0, 0, 10);
		Add<Collider>(zone);
		soundControl sc = Add<soundControl>(zone);
		sc.mainCam = cam; sc.boosSound = new AudioClip { name = "bossMusic" };

		GameObject back = Gui("backBtn");
		// Gui placed this object at (0.5, 0.5). This line moves it to (0.05, 0.9), and the inset
		// (-32, -32, 64, 64) centres a 64 by 64 pixel rectangle on that point.
		back.transform.position = new Vector3(0.05f, 0.9f, 0);
		back.guiTexture.pixelInset = new Rect(-32, -32, 64, 64);
		battlingBackBtn bb = Add<battlingBackBtn>(back);
		bb.confirmSoundBox = confirmSound; bb.clickSoundBox = selectSound; bb.clickColor = Color.white;
		bb.skin = Skin("backWindow"); bb.fontSize = 0.03f; bb.contentOffset = 0.01f;
		bb.windowX = 0.3f; bb.windowY = 0.3f; bb.windowWidth = 0.4f; bb.windowHeight = 0.4f;
		bb.continueButtonX = 0.05f; bb.continueButtonY = 0.1f; bb.continueButtonWidth = 0.3f; bb.continueButtonHeight = 0.1f;
		bb.exitButtonX = 0.05f; bb.exitButtonY = 0.25f; bb.exitButtonWidth = 0.3f; bb.exitButtonHeight = 0.1f;
		bb.gameLogicGameObject = logicObject; bb.battleModeSelectPrefab = menu.transform;
	}
}
