/*
 * Runs one side of a networked two-player duel, round by round. Update spawns attack targets for
 * the local player's chosen mode: swing panels or a stab target, plus a timer. checkNextNum then
 * reacts to the nextNum code to count hits, respawn targets and, on -1, clean up and start
 * gameRules. gameRules compares both players' modes (0 swing, 1 stab, 2 counterattack, 3 nothing)
 * and combos, shows logo prefabs, and starts VSplayerController coroutines or, after two seconds,
 * checkGameOver. The server plays as player 1 and the client as player 2; combo holds the local
 * count and otherPlayerCombo the remote one's.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]

public class VSGameLogic : MonoBehaviour {

	/// <summary>
	/// Spawned each time comboFunction runs, before combo is raised.
	/// </summary>
	public GameObject comboSoundBox;
	/// <summary>
	/// Spawned at the start of every gameRules call.
	/// </summary>
	public GameObject confirmSoundBox;

	/// <summary>
	/// Timer spawned together with a stab target (mode 1) only while combo is still 0, that is with
	/// the first target of a round.
	/// </summary>
	public Transform touchTimer;

	/// <summary>
	/// Timer spawned together with the first swing panels (mode 0) of a round, only while combo is
	/// still 0.
	/// </summary>
	public Transform timer;
	
	/// <summary>
	/// Set to true by winGame and loseGame.
	/// </summary>
	public bool gameIsEnd;

	/// <summary>
	/// Rebuilt in Start from panelPrefab1 and panelPrefab2, so any inspector value is replaced;
	/// createSwingAttack indexes it by panel number, so it needs at least battlePanelNum entries.
	/// </summary>
	public Transform[] panelPrefab;
	/// <summary>
	/// Spawned at the origin by createBattleTexture.
	/// </summary>
	public Transform battleTransform;

	/// <summary>
	/// Spawned at the origin by creatPlayerModeTexture when a new round is prepared.
	/// </summary>
	public Transform playerClearRoundTransform;
	
	public Transform panelPrefab1;
	
	public Transform panelPrefab2;
	
	/// <summary>
	/// Stab target prefab placed at a random point by createStabMode.
	/// </summary>
	public Transform stabPrefab;

	/// <summary>
	/// Sprite put onto panel2(Clone) when nextNum is 2.
	/// </summary>
	public Sprite touchPanel2;

	/// <summary>
	/// Hits the local player scored this round; raised only by comboFunction and reset to 0 by
	/// creatPlayerModeTexture. While it is 0, Update's round-start branch may spawn targets; in
	/// gameRules a 0 means that player's attack failed.
	/// </summary>
	public int combo = 0;
	
	/// <summary>
	/// Remote player's combo, written by setOtherPlayerCombo and read through getOtherPlayerCombo
	/// in gameRules.
	/// </summary>
	public int otherPlayerCombo = 0;
	
	/// <summary>
	/// Set by setOtherPlayerCombo and cleared by creatPlayerModeTexture. Both the round-start spawn
	/// in Update and the start of gameRules in case -1 wait for it.
	/// </summary>
	public bool isGetOtherPlayerCombo = false;
	
	public Transform comboTextPrefab;
	
	/// <summary>
	/// Best combo seen so far, updated in case -1 of checkNextNum; it starts at 1 and is only
	/// replaced by a larger combo, so it never drops below 1.
	/// </summary>
	public int maxCombo = 1;

	/// <summary>
	/// Round counter, raised by one each time case -1 hands a finished round to gameRules.
	/// </summary>
	public int clearRound = 1;

	/// <summary>
	/// Player 1's mode, which the server uses to pick what to spawn. gameRules reads 0 as swing, 1
	/// as stab, 2 as counterattack and 3 as nothing.
	/// </summary>
	public int player1AttackMode;

	/// <summary>
	/// Player 2's mode, used the same way on the client.
	/// </summary>
	public int player2AttackMode;

	/// <summary>
	/// Ready flags, read through the getters. Update spawns targets while at least one is set and
	/// removes every target and timer when both are clear.
	/// </summary>
	public bool player1IsReady = false;
	
	public bool player2IsReady = false;
	
	/// <summary>
	/// Needed with isGetOtherPlayerCombo for the round-start spawn and cleared by
	/// creatPlayerModeTexture. When true, case -1 pushes the local ready flag and combo to this
	/// side's player controller.
	/// </summary>
	public bool getOtherPlayerAttackMode = false;

	/// <summary>
	/// State code handled by checkNextNum on every frame. 2 swaps panel2's sprite, 10 scores a
	/// swing panel, 11 scores a stab target and -1 ends the round; any other value does nothing.
	/// Cases 10 and 11 set it back to 1, and case -1 does so once the round resolves.
	/// </summary>
	public int nextNum = 1;

	/// <summary>
	/// One-shot latch. It is cleared right after a spawn so Update spawns once, and set again by
	/// cases 10, 11 and -1 so the next wave can be spawned.
	/// </summary>
	public bool moveNow = true;

	/// <summary>
	/// Swing panels created per wave; must not exceed panelPrefab's length, which is 2 after Start.
	/// </summary>
	public int battlePanelNum = 2;
	
	/// <summary>
	/// Assigned by GameObject.Find in case -1 when getOtherPlayerAttackMode is set. gameRules takes
	/// the VSplayerController of each, so both must be set, from the inspector or that lookup,
	/// before a round resolves.
	/// </summary>
	public GameObject player1Object;
	public GameObject player2Object;
	
	/// <summary>
	/// Mode-logo instances of the current round; gameRules overwrites them and destroyLogo removes
	/// them.
	/// </summary>
	public GameObject player1LogoObject;
	public GameObject player2LogoObject;
	
	/// <summary>
	/// Success or failure logo instances of the current round, also removed by destroyLogo.
	/// </summary>
	public GameObject player1SuccessfulObject;
	public GameObject player2SuccessfulObject;
	
	/// <summary>
	/// Logo prefabs. In several client-side branches of gameRules, the player1 prefab is used for
	/// player 2's action and the player2 prefab for player 1's.
	/// </summary>
	public GameObject player1CounterattackLogoObject;	
	public GameObject player1SwingAttackLogoObject;
	public GameObject player1StabLogoObject;
	public GameObject player1SuccessfulLogoObject;
	public GameObject player1UnsuccessfulLogoObject;
	
	public GameObject player2CounterattackLogoObject;
	public GameObject player2SwingAttackLogoObject;
	public GameObject player2StabLogoObject;
	public GameObject player2SuccessfulLogoObject;
	public GameObject player2UnsuccessfulLogoObject;

	/// <summary>
	/// Guards that keep loseGame and winGame from running their effects more than once.
	/// </summary>
	public bool createdLoseGame = false;
	
	public bool createdWinGame = false;

	/// <summary>
	/// End-screen prefabs, instantiated and renamed by winGame and loseGame.
	/// </summary>
	public Transform winGameTopPrefab;
	
	public Transform winGameBottomPrefab;

	public Transform loseGameTopPrefab;
	
	public Transform loseGameBottomPrefab;
	
	/// <summary>
	/// Master switch for Update: when true, nothing in Update runs, including checkNextNum.
	/// </summary>
	public bool gameOver = false;

	/// <summary>
	/// Start runs before the first Update, so the two-entry panel array is in place before
	/// createSwingAttack can index it.
	/// </summary>
	public virtual void Start () {

		// Always two entries, so panel 0 comes from panelPrefab1 and panel 1 from panelPrefab2.
		panelPrefab = new Transform[2];
		
		panelPrefab[0] = panelPrefab1;

		panelPrefab[1] = panelPrefab2;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// Once gameOver is set, no spawning, scoring or round resolution happens on this side.
		if(!getGameOver())
		{
			// Round-start branch. It needs the remote combo and mode flags and a combo of 0, but
			// only one ready player. Since combo is 0 here, the inner combo checks always pass and
			// a timer is spawned with the first targets.
			if(isGetOtherPlayerCombo && getOtherPlayerAttackMode && combo == 0)
			{
				// A single ready player is enough here; with both ready, the branch below would
				// also qualify, but moveNow is already cleared by then.
				if(getPlayer1Ready() || getPlayer2Ready())
				{
					if(moveNow == true)
					{
						// Each side spawns from its own player's mode: the server as player 1, the
						// client as player 2. Mode 2 and any other value spawn nothing.
						if(Network.isServer)
						{
							if(player1AttackMode == 0)
							{
								// The coroutine waits 0.2 s before placing panels, while the timer
								// below is created in this same frame.
								StartCoroutine(createSwingAttack());
								if(combo == 0)
									Instantiate(timer, new Vector3(0, 0, 0), Quaternion.identity);
							}
							else if(player1AttackMode == 1)
							{
								StartCoroutine(createStabMode());
								if(combo == 0)
									Instantiate(touchTimer, new Vector3(0, 0, 0), Quaternion.identity);
							}
							else if(player1AttackMode == 2)
							{
							}
						}
						else if(Network.isClient)
						{
							if(player2AttackMode == 0)
							{
								StartCoroutine(createSwingAttack());
								if(combo == 0)
									Instantiate(timer, new Vector3(0, 0, 0), Quaternion.identity);
							}
							else if(player2AttackMode == 1)
							{
								StartCoroutine(createStabMode());
								if(combo == 0)
									Instantiate(touchTimer, new Vector3(0, 0, 0), Quaternion.identity);
							}
							else if(player2AttackMode == 2)
							{
							}
						}
						
						// Cleared even when the mode spawned nothing, so the next branch cannot
						// spawn again in this frame.
						moveNow = false;
					}
				}
			}
			// Both ready: spawns a wave whenever moveNow has been rearmed. Trace: a hit in case 10
			// sets moveNow true at the end of a frame; with both players ready the next frame
			// lands here and calls createSwingAttack again. combo is then at least 1, so no extra
			// timer appears.
			if(getPlayer1Ready() && getPlayer2Ready())
			{
				if(moveNow == true)
				{
					// Same mode dispatch as above; the combo check lets only the very first wave
					// of a round bring a timer.
					if(Network.isServer)
					{
						if(player1AttackMode == 0)
						{
							StartCoroutine(createSwingAttack());
							if(combo == 0)
								Instantiate(timer, new Vector3(0, 0, 0), Quaternion.identity);
						}
						else if(player1AttackMode == 1)
						{
							StartCoroutine(createStabMode());
							if(combo == 0)
								Instantiate(touchTimer, new Vector3(0, 0, 0), Quaternion.identity);
						}
						else if(player1AttackMode == 2)
						{
						}
					}
					else if(Network.isClient)
					{
						if(player2AttackMode == 0)
						{
							StartCoroutine(createSwingAttack());
							if(combo == 0)
								Instantiate(timer, new Vector3(0, 0, 0), Quaternion.identity);
						}
						else if(player2AttackMode == 1)
						{
							StartCoroutine(createStabMode());
							if(combo == 0)
								Instantiate(touchTimer, new Vector3(0, 0, 0), Quaternion.identity);
						}
						else if(player2AttackMode == 2)
						{
						}
					}
					
					moveNow = false;
				}
			}
			
			
			else if(!getPlayer1Ready() && !getPlayer2Ready())
			{
			
				// Neither player is ready, so every target and timer left on this side is removed
				// on each such frame. The panel and stab target go through their own scripts'
				// destroyGameObject, and only when Find locates them.
				GameObject obj = GameObject.Find("panel1(Clone)");
				
				if(obj != null)
				{
					// Assumes the found object carries a VSBattleTexture component.
					VSBattleTexture battleTextureScript = (VSBattleTexture)obj.GetComponent(typeof(VSBattleTexture));
					
					battleTextureScript.destroyGameObject();
					
				}
				
				GameObject objStab = GameObject.Find("stab(Clone)");
				
				if(objStab != null)
				{
					VSStab stabScript = (VSStab)objStab.GetComponent(typeof(VSStab));
					
					stabScript.destroyGameObject();
				}
				
				// Find matches Unity's default "(Clone)" suffix on instantiated objects, so only
				// instances that kept their generated names are removed.
				Destroy(GameObject.Find("touchtimer(Clone)"));
				Destroy(GameObject.Find("timer(Clone)"));
				Destroy(GameObject.Find("drag(Clone)"));
				Destroy(GameObject.Find("touch(Clone)"));
			
			}
			
			// Runs every frame while the game is on, after the spawn logic; a moveNow it rearms is
			// seen by the next frame's Update.
			checkNextNum();
		}
	}
	
	/// <summary>
	/// Waits 0.2 s, then places one stab target at a random point of the same box swing panels use,
	/// x 382.8–396.5 and y 2–6.6, at z 0.
	/// </summary>
	public virtual IEnumerator createStabMode()
	{
		yield return new WaitForSeconds(0.2f);
		
		// Random.Range with float arguments includes both ends.
		float x = UnityEngine.Random.Range(382.8f, 396.5f);
		
		float y = UnityEngine.Random.Range(2f, 6.6f);

		Instantiate(stabPrefab, new Vector3(x, y, 0), Quaternion.identity);
	}
	
	/// <summary>
	/// Waits 0.2 s, then places battlePanelNum swing panels at random points in the box x
	/// 382.8–396.5, y 2–6.6. Any point whose x and y both lie within 2 units of an earlier panel is
	/// redrawn.
	/// </summary>
	public virtual IEnumerator createSwingAttack()
	{		
		yield return new WaitForSeconds(0.2f);
		
		// Entries not yet filled stay 0, far outside the x range, so comparing against them never
		// forces a redraw.
		float[] tempX = new float[battlePanelNum];
		float[] tempY = new float[battlePanelNum];
		
		
		for(int i = 0; i < battlePanelNum; i++)
		{
			
			float x = UnityEngine.Random.Range(382.8f, 396.5f);
			
			float y = UnityEngine.Random.Range(2f, 6.6f);
			
			
			// Checks every slot, including the current and later ones still at 0. Setting j to 0
			// after a redraw makes the new point face every earlier panel again. Example: first
			// panel at (390, 4); a draw of (391, 5) is within 2 on both axes and is redrawn, while
			// (394, 3) differs by 4 in x and is kept.
			for(int j = 0; j < battlePanelNum; j++)
			{
				
				while((x <= tempX[j] + 2) && (x >= tempX[j] - 2) && (y >= tempY[j] - 2) && (y <= tempY[j] + 2))
				{
				
					x = UnityEngine.Random.Range(382.8f, 396.5f);
					
					y = UnityEngine.Random.Range(2f, 6.6f);
					
					j = 0;
				
				}
			}
			
			// Stored before the next panel is drawn, so later panels keep clear of this one.
			tempX[i] = x;
			tempY[i] = y;

			// Panel i uses panelPrefab[i] and z = i, giving each panel its own depth (0 and 1 for
			// two panels).
			Instantiate(panelPrefab[i], new Vector3(x, y, i), Quaternion.identity);
			
		}
		
		
		
	}
	
	/// <summary>
	/// Handles the nextNum code once per call. Because Update calls it every frame, a code that is
	/// not reset (2, or -1 before the round resolves) is handled again on each frame.
	/// </summary>
	public virtual void checkNextNum()
	{
		switch(nextNum)
		{
			
		case 2: 
			
			// panel2(Clone) must exist while nextNum is 2, because the result of Find is used
			// without a null check.
			GameObject panel2Object = GameObject.Find("panel2(Clone)");
			SpriteRenderer spr2 = (SpriteRenderer)panel2Object.GetComponent(typeof(SpriteRenderer));
			
			spr2.sprite = touchPanel2;
			
			break;

			
		// A swing wave was completed: remove panel1(Clone), which must exist here, count the hit
		// and rearm moveNow.
		case 10:
			
			GameObject obj = GameObject.Find("panel1(Clone)");
			VSBattleTexture battleTextureScript = (VSBattleTexture)obj.GetComponent(typeof(VSBattleTexture));

			battleTextureScript.destroyGameObject();


			// Reset to 1 so the next frame does not count this hit again.
			nextNum = 1;

			comboFunction();

			moveNow = true;
			
			// With exactly one player ready, neither spawn branch of Update fires: the first needs
			// combo 0 and the second needs both ready. So the next wave is spawned here, without a
			// timer. With both ready, Update's second branch spawns it on the next frame.
			if(((!getPlayer1Ready()) && getPlayer2Ready()) || ((getPlayer1Ready()) && (!getPlayer2Ready())))
			{

				if(moveNow == true)
				{

					StartCoroutine(createSwingAttack());

					moveNow = false;

				}
			}
			
			break;
			
		// Same as case 10 for a stab target: stab(Clone) must exist, and only a new stab target is
		// spawned when exactly one player is ready.
		case 11:
			
			GameObject objStab = GameObject.Find("stab(Clone)");
			
			VSStab stabScript = (VSStab)objStab.GetComponent(typeof(VSStab));
			
			stabScript.destroyGameObject();
			
			nextNum = 1;
			
			comboFunction();

			moveNow = true;
			
			if(((!getPlayer1Ready()) && getPlayer2Ready()) || ((getPlayer1Ready()) && (!getPlayer2Ready())))
			{

				if(moveNow == true)
				{

					StartCoroutine(createStabMode());

					moveNow = false;

				}
			}
			
			break;
			
		// Round end. While nextNum stays -1 this runs every frame and repeats the cleanup. Once
		// both players are unready and the remote combo is in, gameRules starts once and nextNum
		// returns to 1.
		case -1:
			// Example: with maxCombo 3, a combo of 5 makes it 5, while a combo of 2 leaves it at
			// 3.
			if(combo > maxCombo)
				maxCombo = combo;
		
			// Pushes the local result to this side's controller, player 1 on the server and player
			// 2 on the client, and clears the local ready flag. It also caches the Player1 and
			// Player2 objects that gameRules uses.
			if(getOtherPlayerAttackMode)
			{

				if(Network.isServer)
				{

					// Both objects are looked up on each side because gameRules drives both
					// controllers.
					player1Object = GameObject.Find("Player1");
					player2Object = GameObject.Find("Player2");

					((VSplayerController)player1Object.GetComponent(typeof(VSplayerController))).setPlayer1Ready(false);

	
					((VSplayerController)player1Object.GetComponent(typeof(VSplayerController))).setPlayer1Combo(combo);
	
					// Clearing the local flag here is what lets the condition further down pass on
					// this side; the other flag must also be false.
					setPlayer1Ready(false);
				}
				else if(Network.isClient)
				{

					player1Object = GameObject.Find("Player1");
					player2Object = GameObject.Find("Player2");

					((VSplayerController)player2Object.GetComponent(typeof(VSplayerController))).setPlayer2Ready(false);
	
					((VSplayerController)player2Object.GetComponent(typeof(VSplayerController))).setPlayer2Combo(combo);
	
					setPlayer2Ready(false);
				}	
			}
		
			// Same cleanup as the neither-ready branch of Update, in case targets or timers are
			// still present when the round ends.
			GameObject panelObj = GameObject.Find("panel1(Clone)");

			if(panelObj != null)
			{
				VSBattleTexture panelTextureScript = (VSBattleTexture)panelObj.GetComponent(typeof(VSBattleTexture));
				
				panelTextureScript.destroyGameObject();

			}
		

			GameObject stabObj = GameObject.Find("stab(Clone)");

			if(stabObj != null)
			{
				VSStab stabObjScript = (VSStab)stabObj.GetComponent(typeof(VSStab));
	
				stabObjScript.destroyGameObject();
			}

			Destroy(GameObject.Find("touchtimer(Clone)"));
			Destroy(GameObject.Find("timer(Clone)"));
			Destroy(GameObject.Find("drag(Clone)"));
			Destroy(GameObject.Find("touch(Clone)"));

		
			// gameRules is started only once per round, because nextNum leaves -1 right after.
			if((!getPlayer1Ready() && !getPlayer2Ready() && isGetOtherPlayerCombo))
			{
				// Starts with the modes as they are now; gameRules may wait 2 s, and the fields
				// can change meanwhile without affecting its arguments.
				StartCoroutine(gameRules(player1AttackMode, player2AttackMode));
				


				nextNum = 1;

				moveNow = true;

				// Counts the resolved round.
				clearRound += 1;
			}
			
			
			break;
		}
	}
	
	/// <summary>
	/// Plays the combo sound and raises combo. From the second hit on, it replaces the floating
	/// combo text: the object named comboText is destroyed and a new one is made at a fixed offset
	/// and rotation from this object. Server and client use different offsets and rotations.
	/// Example: combo 0→1 shows no text, 1→2 creates the first text, and 2→3 replaces it.
	/// </summary>
	public virtual void comboFunction()
	{
		Instantiate(comboSoundBox, new Vector3(0, 0, 0), Quaternion.identity);

		combo += 1;
		
		if(combo >= 2)
			Destroy(GameObject.Find("comboText"));

		if(combo >= 2)
		{
			if(Network.isServer)
			{
				Transform comboTextTransform = (Transform) Instantiate(comboTextPrefab, new Vector3(gameObject.transform.position.x+(-12), gameObject.transform.position.y-1.68f, gameObject.transform.position.z+(-11.75528f)), Quaternion.Euler(27.5031f,340.7626f,20.32234f));
				// Renamed so the next call and creatPlayerModeTexture can find it by exact name.
				comboTextTransform.name = "comboText";
			}
			else if(Network.isClient)
			{
				Transform comboTextTransform = (Transform) Instantiate(comboTextPrefab, new Vector3(gameObject.transform.position.x+10.92642f, gameObject.transform.position.y+(-1.82201f), gameObject.transform.position.z+3), Quaternion.Euler(27.50307f,167.3f,20.32233f));

				comboTextTransform.name = "comboText";
			}

		}
		

	}
	

	

	
	/// <summary>
	/// Spawns the battle prefab at the origin; nothing in this class calls it.
	/// </summary>
	public virtual void createBattleTexture()
	{
		Instantiate(battleTransform, new Vector3(0, 0, 0), Quaternion.identity);
	}

	/// <summary>
	/// Prepares a new round. It removes the combo text and clears both remote-data flags and combo,
	/// so Update's round-start branch waits for fresh remote data. It then shows the clear-round
	/// prefab and removes the last round's logos.
	/// </summary>
	public virtual void creatPlayerModeTexture()
	{
		Destroy(GameObject.Find("comboText"));
		
		getOtherPlayerAttackMode = false;

		combo = 0;
		
		isGetOtherPlayerCombo = false;

		Instantiate(playerClearRoundTransform, new Vector3(0, 0, 0), Quaternion.identity);

		destroyLogo();
	}




	/// <summary>
	/// The ready setters and getters only store and return the flags; Update and checkNextNum read
	/// them through the getters.
	/// </summary>
	public virtual void setPlayer1Ready(bool ready)
	{
		player1IsReady = ready;
	}
	
	public virtual bool getPlayer1Ready()
	{
		return player1IsReady;
	}
	
	public virtual void setPlayer2Ready(bool ready)
	{
		player2IsReady = ready;
	}
	
	public virtual bool getPlayer2Ready()
	{
		return player2IsReady;
	}


	/// <summary>
	/// Stores the remote combo and marks it received; that mark is what lets Update's round-start
	/// branch and the end of case -1 proceed.
	/// </summary>
	public virtual void setOtherPlayerCombo(int inCombo)
	{
		otherPlayerCombo = inCombo;
		
		isGetOtherPlayerCombo = true;
	}
	
	public virtual int getOtherPlayerCombo()
	{
		return otherPlayerCombo;
	}
	
	/// <summary>
	/// Resolves a round from both modes and combos, where a combo of 0 means a failed attack.
	/// Matching swings or stabs let each player who scored attack. A swing beats a stab when both
	/// scored. A counterattack wins against a scored swing, loses to a scored stab, and fails
	/// against a counterattack or nothing. Mode 3 lets the other player attack if they scored. If
	/// nobody lands anything, failure logos show and after 2 s the local controller's checkGameOver
	/// runs.
	/// </summary>
	public virtual IEnumerator gameRules(int inPlayer1AttackMode, int inPlayer2AttackMode)
	{
		Instantiate(confirmSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
		
		// On the server combo is player 1's and otherPlayerCombo player 2's; on the client it is
		// the reverse, so every branch swaps the arguments by side.
		VSplayerController player1ControllerScript = (VSplayerController)player1Object.GetComponent(typeof(VSplayerController));
		VSplayerController player2ControllerScript = (VSplayerController)player2Object.GetComponent(typeof(VSplayerController));

		Debug.Log("GAMERULE");
		
		//播放表現的動畫
		//swingAttack
		if(inPlayer1AttackMode == 0 && inPlayer2AttackMode == 0)
		{
			// All logos are placed at the same point, (0.5, 0.5, 0).
			player1LogoObject = (GameObject) Instantiate(player1SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			player2LogoObject = (GameObject) Instantiate(player2SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			
			//都失敗
			if(combo == 0 && getOtherPlayerCombo() == 0)
			{
				//display failed
				player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				// Neither player scored: only failure logos, then a 2 s pause before the local
				// side checks for game over.
				player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
				yield return new WaitForSeconds(2);

				if(Network.isServer)
					player1ControllerScript.checkGameOver();
				else if(Network.isClient)
					player2ControllerScript.checkGameOver();
				
			}
			//1沒
			else if (combo == 0)
			{
				// Only the local player missed: player 1 on the server, player 2 on the client.
				// The remote player therefore swings with the remote combo.
				if(Network.isServer)
				{
				
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				

					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, combo, false));					
					StartCoroutine(player2ControllerScript.swingAttack(getOtherPlayerCombo()));

				
				}
				else if(Network.isClient)
				{

					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				

					StartCoroutine(player2ControllerScript.attackUnsuccessful(0, combo, false));
					StartCoroutine(player1ControllerScript.swingAttack(getOtherPlayerCombo()));
				}
					
			}
			else if(getOtherPlayerCombo() == 0)
			{
				// Only the remote player missed, so the local player swings with combo.
				if(Network.isServer)
				{

					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
				
					StartCoroutine(player2ControllerScript.attackUnsuccessful(0, getOtherPlayerCombo(), false));
					StartCoroutine(player1ControllerScript.swingAttack(combo));

				}
				else if(Network.isClient)
				{

					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
				
					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, getOtherPlayerCombo(), false));
					StartCoroutine(player2ControllerScript.swingAttack(combo));

				}


			}
			else
			{	
				// Both scored: both swing, each with their own side's combo.
				player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				

				if(Network.isServer)
				{

					StartCoroutine(player1ControllerScript.swingAttack(combo));
					StartCoroutine(player2ControllerScript.swingAttack(getOtherPlayerCombo()));

				}
				else if(Network.isClient)
				{
					
					StartCoroutine(player1ControllerScript.swingAttack(getOtherPlayerCombo()));
					StartCoroutine(player2ControllerScript.swingAttack(combo));
				}
			}
		}
		//swingAttack / stab
		if(inPlayer1AttackMode == 0 && inPlayer2AttackMode == 1)
		{
			
			// Swing against stab. On the client the prefab pairs are crossed: player 1's swing
			// logo uses the player2 prefab and player 2's stab logo the player1 prefab.
			if(Network.isServer)
			{
				player1LogoObject = (GameObject) Instantiate(player1SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player2StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);	
			}
			else if(Network.isClient)
			{
				player1LogoObject = (GameObject) Instantiate(player2SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player1StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}	

			//都失敗
			if(combo == 0 && getOtherPlayerCombo() == 0)
			{
				//display failed
				player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
				yield return new WaitForSeconds(2);
				
				if(Network.isServer)
					player1ControllerScript.checkGameOver();
				else if(Network.isClient)
					player2ControllerScript.checkGameOver();
			}
			//1沒
			else if (combo == 0)
			{
				// Local player missed: player 1's swing on the server, player 2's stab on the
				// client; the other player attacks.
				if(Network.isServer)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, combo, false));					
					StartCoroutine(player2ControllerScript.stab(getOtherPlayerCombo()));
				}
				else if(Network.isClient)
				{
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player2ControllerScript.attackUnsuccessful(1, combo, false));					
					StartCoroutine(player1ControllerScript.swingAttack(getOtherPlayerCombo()));
				}
				
			}
			else if(getOtherPlayerCombo() == 0)
			{
				// Remote player missed: player 2's stab on the server, player 1's swing on the
				// client; the local player attacks with combo.
				if(Network.isServer)
				{	
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(1, getOtherPlayerCombo(), false));					
					StartCoroutine(player1ControllerScript.swingAttack(combo));
				}
				else if(Network.isClient)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, getOtherPlayerCombo(), false));
					StartCoroutine(player2ControllerScript.stab(combo));
				}
			}
			
			else
			{
				// Both scored: the swing wins, and the stabbing player 2 gets attackUnsuccessful
				// with mode 1.
				if(Network.isServer)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player1ControllerScript.swingAttack(combo));
					StartCoroutine(player2ControllerScript.attackUnsuccessful(1, getOtherPlayerCombo(), false));					
				}
				else if(Network.isClient)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.swingAttack(getOtherPlayerCombo()));
					StartCoroutine(player2ControllerScript.attackUnsuccessful(1, combo, false));					
				}
			}
			
		}
		//swingAttack / counterattack
		else if(inPlayer1AttackMode == 0 && inPlayer2AttackMode == 2)
		{
			// Swing against counterattack.
			if(Network.isServer)
			{
				player1LogoObject = (GameObject) Instantiate(player1SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player2CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}
			else if(Network.isClient)
			{
				player1LogoObject = (GameObject) Instantiate(player2SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player1CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}	
			
			// The counterattack works only if the swinging player 1 scored: that is combo on the
			// server and otherPlayerCombo on the client. Only in these countered-swing cases is
			// attackUnsuccessful passed true as its third argument.
			if(Network.isServer)
			{
				if(combo != 0)
				{	
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, combo, true));					
					// The counterattack is passed the swinger's combo, not a count of its own.
					StartCoroutine(player2ControllerScript.counterattack(combo));
					//counteratteack 是第1個打
				}
				else
				{
					// The swing missed: both fail, and the server checks for game over after 2 s.
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, combo, false));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(2, combo, false));

					yield return new WaitForSeconds(2);
					player1ControllerScript.checkGameOver();
				}
			}
			else if(Network.isClient)
			{
				if(getOtherPlayerCombo() != 0)
				{	

					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, getOtherPlayerCombo(), true));					
					StartCoroutine(player2ControllerScript.counterattack(getOtherPlayerCombo()));
				}
				else
				{
					
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, combo, false));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(2, combo, false));
					
					yield return new WaitForSeconds(2);
					player2ControllerScript.checkGameOver();
				}
				
			}


		}
		//stab/swingAttack
		if(inPlayer1AttackMode == 1 && inPlayer2AttackMode == 0)
		{
			// Stab against swing, mirroring the swing-against-stab block: when both scored, player
			// 2's swing wins.
			if(Network.isServer)
			{
				player1LogoObject = (GameObject) Instantiate(player1StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player2SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);	
			}
			else if(Network.isClient)
			{
				player1LogoObject = (GameObject) Instantiate(player2StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player1SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}	

			//都失敗
			if(combo == 0 && getOtherPlayerCombo() == 0)
			{
				//display failed
				player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
				yield return new WaitForSeconds(2);
				
				if(Network.isServer)
					player1ControllerScript.checkGameOver();
				else if(Network.isClient)
					player2ControllerScript.checkGameOver();
			}
			//1沒
			else if (combo == 0)
			{
				// Local player missed: player 1's stab on the server, player 2's swing on the
				// client.
				if(Network.isServer)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player1ControllerScript.attackUnsuccessful(1, combo, false));					
					StartCoroutine(player2ControllerScript.swingAttack(getOtherPlayerCombo()));
				}
				else if(Network.isClient)
				{
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player2ControllerScript.attackUnsuccessful(0, combo, false));					
					StartCoroutine(player1ControllerScript.stab(getOtherPlayerCombo()));
				}
				
			}
			else if(getOtherPlayerCombo() == 0)
			{
				if(Network.isServer)
				{	
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player2ControllerScript.attackUnsuccessful(0, getOtherPlayerCombo(), false));					
					StartCoroutine(player1ControllerScript.stab(combo));
				}
				else if(Network.isClient)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player1ControllerScript.attackUnsuccessful(1, getOtherPlayerCombo(), false));					
					StartCoroutine(player2ControllerScript.swingAttack(combo));
				}
			}
			
			else
			{
				// Both scored: player 2 swings and player 1's stab is marked unsuccessful with
				// mode 1.
				if(Network.isServer)
				{

					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
					StartCoroutine(player2ControllerScript.swingAttack(getOtherPlayerCombo()));
					StartCoroutine(player1ControllerScript.attackUnsuccessful(1, combo, false));					
				}
				else if(Network.isClient)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(1, getOtherPlayerCombo(), false));					
					StartCoroutine(player2ControllerScript.swingAttack(combo));
				}
			}
		}
		//stab/stab
		if(inPlayer1AttackMode == 1 && inPlayer2AttackMode == 1)
		{
			// Stab against stab follows the same four cases as swing against swing, with stab in
			// place of swingAttack.
			player1LogoObject = (GameObject) Instantiate(player1StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			player2LogoObject = (GameObject) Instantiate(player2StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			
			//都失敗
			if(combo == 0 && getOtherPlayerCombo() == 0)
			{
				//display failed
				player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
				yield return new WaitForSeconds(2);
				
				if(Network.isServer)
					player1ControllerScript.checkGameOver();
				else if(Network.isClient)
					player2ControllerScript.checkGameOver();
			}
			//1沒
			else if (combo == 0)
			{
				if(Network.isServer)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);


					StartCoroutine(player1ControllerScript.attackUnsuccessful(1, combo, false));					
					StartCoroutine(player2ControllerScript.stab(getOtherPlayerCombo()));
				}
				else if(Network.isClient)
				{
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);


					StartCoroutine(player2ControllerScript.attackUnsuccessful(1, combo, false));					
					StartCoroutine(player1ControllerScript.stab(getOtherPlayerCombo()));
				}
				
			}
			else if(getOtherPlayerCombo() == 0)
			{
				if(Network.isServer)
				{	
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					

					StartCoroutine(player2ControllerScript.attackUnsuccessful(1, getOtherPlayerCombo(), false));					
					StartCoroutine(player1ControllerScript.stab(combo));
				}
				else if(Network.isClient)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player1ControllerScript.attackUnsuccessful(1, getOtherPlayerCombo(), false));					
					StartCoroutine(player2ControllerScript.stab(combo));
				}
			}
			
			else
			{	
				// Both scored: both stab, each with their own side's combo.
				player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);



				if(Network.isServer)
				{
					StartCoroutine(player1ControllerScript.stab(combo));
					StartCoroutine(player2ControllerScript.stab(getOtherPlayerCombo()));
				}
				else if(Network.isClient)
				{
					StartCoroutine(player1ControllerScript.stab(getOtherPlayerCombo()));
					StartCoroutine(player2ControllerScript.stab(combo));
				}
			}
		}
		//stab/counterattack
		if(inPlayer1AttackMode == 1 && inPlayer2AttackMode == 2)
		{
			// Stab against counterattack: the stab wins when the stabbing player 1 scored, and the
			// counterattack never succeeds in this block.
			if(Network.isServer)
			{
				player1LogoObject = (GameObject) Instantiate(player1StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player2CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}
			else if(Network.isClient)
			{
				player1LogoObject = (GameObject) Instantiate(player2StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player1CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}	
			
			if(Network.isServer)
			{
				//1打中
				if(combo == 0)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(1, combo, false));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(2, combo, false));

					yield return new WaitForSeconds(2);
					player1ControllerScript.checkGameOver();
				}
				else
				{
					// The counterattack gets mode 2 in attackUnsuccessful, and the stab uses
					// player 1's combo.
					player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					

					StartCoroutine(player1ControllerScript.stab(combo));
					StartCoroutine(player2ControllerScript.attackUnsuccessful(2, combo, false));	
					//counteratteack 是第1個打
				}
			}
			else if(Network.isClient)
			{
				if(getOtherPlayerCombo() == 0)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(1, getOtherPlayerCombo(), false));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(2, getOtherPlayerCombo(), false));

					yield return new WaitForSeconds(2);
					player2ControllerScript.checkGameOver();
				}
				else
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);


					StartCoroutine(player1ControllerScript.stab(getOtherPlayerCombo()));
					StartCoroutine(player2ControllerScript.attackUnsuccessful(2, combo, false));	
				}
				
			}
		}
		//counterattack/swingAttack
		if(inPlayer1AttackMode == 2 && inPlayer2AttackMode == 0)
		{
			// Counterattack against swing: the counterattack wins when the swinging player 2
			// scored, which is combo on the client and otherPlayerCombo on the server.
			if(Network.isServer)
			{
				player1LogoObject = (GameObject) Instantiate(player1CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player2SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}
			else if(Network.isClient)
			{
				player1LogoObject = (GameObject) Instantiate(player2CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player1SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}	
			
			if(Network.isClient)
			{
				if(combo != 0)
				{	
					player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					// The countering player 1 is passed player 2's combo, as in the
					// swing-against-counterattack block.
					StartCoroutine(player1ControllerScript.counterattack(combo));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(0, combo, true));
					//counteratteack 是第1個打
				}
				else
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, combo, false));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(2, combo, false));

					// Neither attack landed, so the client checks for game over after 2 s.
					yield return new WaitForSeconds(2);
					player2ControllerScript.checkGameOver();
				}
				
			}
			else if(Network.isServer)
			{


				if(getOtherPlayerCombo() != 0)
				{	
					player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);

					StartCoroutine(player1ControllerScript.counterattack(getOtherPlayerCombo()));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(0, getOtherPlayerCombo(), true));
				}
				else
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					

					StartCoroutine(player1ControllerScript.attackUnsuccessful(0, combo, false));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(2, combo, false));

					yield return new WaitForSeconds(2);
					player1ControllerScript.checkGameOver();
				}
				
			}
		}
		//couterattack/stab
		if(inPlayer1AttackMode == 2 && inPlayer2AttackMode == 1)
		{
			
			// Counterattack against stab: the stab wins when the stabbing player 2 scored; the
			// counterattack always gets attackUnsuccessful with mode 2.
			if(Network.isServer)
			{
				player1LogoObject = (GameObject) Instantiate(player1CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player2StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}
			else if(Network.isClient)
			{
				player1LogoObject = (GameObject) Instantiate(player2CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
				player2LogoObject = (GameObject) Instantiate(player1StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			}	
			
			if(Network.isClient)
			{
				//1打中

				if(combo == 0)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
								
					StartCoroutine(player1ControllerScript.attackUnsuccessful(2, combo, false));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(1, combo, false));
					
					yield return new WaitForSeconds(2);
					player2ControllerScript.checkGameOver();
				}
				else
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(2, combo, false));					
					StartCoroutine(player2ControllerScript.stab(combo));				
					//counteratteack 是第1個打
				}
				
				
			}
			else if(Network.isServer)
			{
				if(getOtherPlayerCombo() == 0)
				{
					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(2, getOtherPlayerCombo(), false));					
					StartCoroutine(player2ControllerScript.attackUnsuccessful(1, getOtherPlayerCombo(), false));
					
					yield return new WaitForSeconds(2);
					player1ControllerScript.checkGameOver();
				}
				else
				{
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					StartCoroutine(player1ControllerScript.attackUnsuccessful(2, combo, false));					
					StartCoroutine(player2ControllerScript.stab(getOtherPlayerCombo()));				
					//counteratteack 是第1個打
				}
				
			}
			
			
		}
		//couterattack/counterattack
		if(inPlayer1AttackMode == 2 && inPlayer2AttackMode == 2)
		{
			// Both counterattacks fail whatever the combos; after 2 s the local side checks for
			// game over.
			player1LogoObject = (GameObject) Instantiate(player1CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			player2LogoObject = (GameObject) Instantiate(player2CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			
			//都失敗
			player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			
			yield return new WaitForSeconds(2);
			
			if(Network.isServer)
				player1ControllerScript.checkGameOver();
			else if(Network.isClient)
				player2ControllerScript.checkGameOver();

		}
		//nothing/ swingAttack
		if(inPlayer1AttackMode == 3 && inPlayer2AttackMode != 3)
		{
			// Player 1 chose nothing, so only player 2's logos are created. Player 2's action
			// succeeds if player 2 scored, tested as otherPlayerCombo on the server and combo on
			// the client. Player 1 then gets attackUnsuccessful with mode 3 and player 2's combo.
			if(inPlayer2AttackMode == 0)
			{
				if(Network.isServer)
				{
					player2LogoObject = (GameObject) Instantiate(player2SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					if(getOtherPlayerCombo() == 0)
					{
						player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						yield return new WaitForSeconds(2);
						player1ControllerScript.checkGameOver();
					}
					else if(getOtherPlayerCombo() != 0)
					{	
						player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						StartCoroutine(player2ControllerScript.swingAttack(getOtherPlayerCombo()));
						// The idle player's call still receives the attacker's combo.
						StartCoroutine(player1ControllerScript.attackUnsuccessful(3, getOtherPlayerCombo(), false));
					}
				}
				else if(Network.isClient)
				{
					player2LogoObject = (GameObject) Instantiate(player1SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					if(combo == 0)
					{
						player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						yield return new WaitForSeconds(2);
						player2ControllerScript.checkGameOver();
					}
					else if(combo != 0)
					{	
						player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						StartCoroutine(player2ControllerScript.swingAttack(combo));
						StartCoroutine(player1ControllerScript.attackUnsuccessful(3, combo, false));
					}
				}
				
			}
			else if(inPlayer2AttackMode == 1)
			{
				// Same pattern for a stab by player 2 against an idle player 1.
				if(Network.isServer)
				{
					player2LogoObject = (GameObject) Instantiate(player2StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					if(getOtherPlayerCombo() == 0)
					{
						player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						yield return new WaitForSeconds(2);
						player1ControllerScript.checkGameOver();
					}
					else if(getOtherPlayerCombo() != 0)
					{	
						player2SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						StartCoroutine(player2ControllerScript.stab(getOtherPlayerCombo()));
						StartCoroutine(player1ControllerScript.attackUnsuccessful(3, getOtherPlayerCombo(), false));
					}
				}
				else if(Network.isClient)
				{
					player2LogoObject = (GameObject) Instantiate(player1StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					if(combo == 0)
					{
						player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						yield return new WaitForSeconds(2);
						player2ControllerScript.checkGameOver();
					}
					else if(combo != 0)
					{	
						player2SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						StartCoroutine(player2ControllerScript.stab(combo));
						StartCoroutine(player1ControllerScript.attackUnsuccessful(3, combo, false));
					}
				}
			}
			else if(inPlayer2AttackMode == 2)
			{
				// A counterattack against an idle player always fails and leads to the game-over
				// check after 2 s.
				if(Network.isServer)
				{
					player2LogoObject = (GameObject) Instantiate(player2CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					player2SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					yield return new WaitForSeconds(2);
					player1ControllerScript.checkGameOver();
				}
				else if(Network.isClient)
				{
					player2LogoObject = (GameObject) Instantiate(player1CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					player2SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					yield return new WaitForSeconds(2);
					player2ControllerScript.checkGameOver();
				}
			}
		}
		//swingAttackr / nothing
		else if(inPlayer1AttackMode != 3 && inPlayer2AttackMode == 3)
		{
			// Mirror of the block above: player 2 chose nothing and only player 1's action is
			// judged, using combo on the server and otherPlayerCombo on the client.
			if(inPlayer1AttackMode == 0)
			{
				if(Network.isServer)
				{
					player1LogoObject = (GameObject) Instantiate(player1SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					if(combo == 0)
					{
						player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						yield return new WaitForSeconds(2);
						player1ControllerScript.checkGameOver();
					}
					else if(combo != 0)
					{	
						player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						StartCoroutine(player1ControllerScript.swingAttack(combo));
						StartCoroutine(player2ControllerScript.attackUnsuccessful(3, getOtherPlayerCombo(), false));
					}
				}
				else if(Network.isClient)
				{
					player1LogoObject = (GameObject) Instantiate(player2SwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					if(getOtherPlayerCombo() == 0)
					{
						player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						yield return new WaitForSeconds(2);
						player2ControllerScript.checkGameOver();
					}
					else if(getOtherPlayerCombo() != 0)
					{	
						player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						StartCoroutine(player1ControllerScript.swingAttack(getOtherPlayerCombo()));
						StartCoroutine(player2ControllerScript.attackUnsuccessful(3, combo, false));
					}
				}
			}
			else if(inPlayer1AttackMode == 1)
			{
				// Same pattern for a stab by player 1 against an idle player 2.
				if(Network.isServer)
				{
					player1LogoObject = (GameObject) Instantiate(player1StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					if(combo == 0)
					{
						player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						yield return new WaitForSeconds(2);
						player1ControllerScript.checkGameOver();
					}
					else if(combo != 0)
					{	
						player1SuccessfulObject = (GameObject) Instantiate(player1SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						StartCoroutine(player1ControllerScript.stab(combo));
						StartCoroutine(player2ControllerScript.attackUnsuccessful(3, getOtherPlayerCombo(), false));
					}
				}
				else if(Network.isClient)
				{
					player1LogoObject = (GameObject) Instantiate(player2StabLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					if(getOtherPlayerCombo() == 0)
					{
						player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						yield return new WaitForSeconds(2);
						player2ControllerScript.checkGameOver();
					}
					else if(getOtherPlayerCombo() != 0)
					{	
						player1SuccessfulObject = (GameObject) Instantiate(player2SuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
						
						StartCoroutine(player1ControllerScript.stab(getOtherPlayerCombo()));
						StartCoroutine(player2ControllerScript.attackUnsuccessful(3, combo, false));
					}
				}
			}
			else if(inPlayer1AttackMode == 2)
			{
				// Player 1's counterattack against an idle player 2 always fails.
				if(Network.isServer)
				{
					player1LogoObject = (GameObject) Instantiate(player1CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					player1SuccessfulObject = (GameObject) Instantiate(player1UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					yield return new WaitForSeconds(2);
					player1ControllerScript.checkGameOver();
				}
				else if(Network.isClient)
				{
					player1LogoObject = (GameObject) Instantiate(player2CounterattackLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					//display failed
					player1SuccessfulObject = (GameObject) Instantiate(player2UnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
					
					yield return new WaitForSeconds(2);
					player2ControllerScript.checkGameOver();
				}
			}
		}
		//nothing / nothing
		else if(inPlayer1AttackMode == 3 && inPlayer2AttackMode == 3)
		{
			// Neither player acted: no logos, just the 2 s pause and the local game-over check.
			yield return new WaitForSeconds(2);

			if(Network.isServer) 
				player1ControllerScript.checkGameOver();
			else if(Network.isClient)
				player2ControllerScript.checkGameOver();
		}

	}
	
	/// <summary>
	/// Removes the logo instances that gameRules stored; creatPlayerModeTexture calls it when the
	/// next round is prepared.
	/// </summary>
	public virtual void destroyLogo()
	{
		Destroy(player1LogoObject);
		Destroy(player2LogoObject);
		Destroy(player1SuccessfulObject);
		Destroy(player2SuccessfulObject);
	}
	
	/// <summary>
	/// Ends the match on this side once; later calls do nothing because createdWinGame stays true.
	/// It stops the AudioSource on Player2, removes VSModeSelect(Clone) and shows the two win
	/// prefabs under fixed names.
	/// </summary>
	public virtual void winGame()
	{
		if(!createdWinGame)
		{
			// This local hides the player2Object field, which is left unchanged; an object named
			// Player2 must exist for the audio lookup.
			GameObject player2Object = GameObject.Find("Player2");
			
			((AudioSource) player2Object.GetComponent(typeof(AudioSource))).audio.Stop();
			
			createdWinGame = true;
			
			gameIsEnd = true;
			

			Destroy(GameObject.Find("VSModeSelect(Clone)"));
			
			Transform winGameTopTransform = (Transform) Instantiate(winGameTopPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			winGameTopTransform.name = "winGameTop";
			
			Transform winGameBottomTransform = (Transform) Instantiate(winGameBottomPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			winGameBottomTransform.name = "winGameBottom";
			
			// Only the server disconnects and unregisters its host from the master server here.
			if(Network.isServer)
			{
				Network.Disconnect();
				MasterServer.UnregisterHost ();
			}
		}
	}
	
	/// <summary>
	/// Same as winGame, with the lose prefabs and createdLoseGame as its own guard. Unlike winGame,
	/// it leaves VSModeSelect(Clone) in place.
	/// </summary>
	public virtual void loseGame()
	{
		if(!createdLoseGame)
		{
			// As in winGame, an object named Player2 must exist, and the field of the same name is
			// not touched.
			GameObject player2Object = GameObject.Find("Player2");
			
			((AudioSource) player2Object.GetComponent(typeof(AudioSource))).audio.Stop();
			
			createdLoseGame = true;
			
			gameIsEnd = true;
			
			
			Transform loseGameTopTransform = (Transform) Instantiate(loseGameTopPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			loseGameTopTransform.name = "loseGameTop";
			
			Transform loseGameBottomTransform = (Transform) Instantiate(loseGameBottomPrefab, new Vector3(0.5f, 0.5f, 0), Quaternion.identity);
			loseGameBottomTransform.name = "loseGameBottom";
			
			if(Network.isServer)
			{
				Network.Disconnect();
				MasterServer.UnregisterHost ();
			}
			
		}
	}

	
	/// <summary>
	/// Setting true stops all of Update on this side; setting false again lets spawning and
	/// checkNextNum resume with whatever state the fields hold.
	/// </summary>
	public virtual void setGameOver(bool inputBoolean)
	{
		gameOver = inputBoolean;
	}
	
	public virtual bool getGameOver()
	{
		return gameOver;
	}
}
