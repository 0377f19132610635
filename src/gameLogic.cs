/*
 * Runs the battle loop for one scene. Each frame, while the game is not over, it waits until the
 * player has stopped moving and the ready flag is set, then spawns one set of touch targets for
 * the chosen attack mode; checkNextNum watches the nextNum counter to add combo steps or close the
 * exchange. Closing an exchange records the best combo, clears the leftover target objects and
 * passes both attack modes to gameRules, which spawns the result logos and starts the player and
 * enemy coroutines. moveNow allows only one set of targets per step, and the gameOver and
 * createdClear flags make the end screens run once.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class gameLogic : MonoBehaviour
{
	public GameObject confirmSoundBox;

	public GameObject comboSoundBox;

	/// <summary>
	/// Saved under the BattleScene key by winGame.
	/// </summary>
	public int battleScene;

	/// <summary>
	/// Best combo so far; it starts at 1 and this class only ever raises it, in the -1 case of
	/// checkNextNum.
	/// </summary>
	public int maxCombo = 1;

	/// <summary>
	/// Counts exchanges closed by the -1 case of checkNextNum; winGame saves it under ClearRound.
	/// </summary>
	public int clearRound;

	public GameObject playerCounterattackLogoObject;

	public GameObject playerSwingAttackLogoObject;

	public GameObject playerStabLogoObject;

	public GameObject playerSuccessfulLogoObject;

	public GameObject playerUnsuccessfulLogoObject;

	public GameObject enemyCounterattackLogoObject;

	public GameObject enemySwingAttackLogoObject;

	public GameObject enemyStabLogoObject;

	public GameObject enemySuccessfulLogoObject;

	public GameObject enemyUnsuccessfulLogoObject;

	public GameObject playerLogoObject;

	public GameObject enemyLogoObject;

	public GameObject playerSuccessfulObject;

	public GameObject enemySuccessfulObject;

	/// <summary>
	/// Codes 0, 1 and 2 pick the swing, stab and counterattack paths, both for spawning in Update
	/// and in gameRules; enemyAttackMode uses the same codes.
	/// </summary>
	public int playerAttackMode;

	public int enemyAttackMode;

	/// <summary>
	/// Redrawn from the enemy's randomCombo at the start of every gameRules call and handed to the
	/// enemy coroutines.
	/// </summary>
	public int enemyCombo;

	public GameObject playerGameObject;

	public GameObject enemyGameObject;

	public int totalRound;

	public int currentRound = 1;

	/// <summary>
	/// Copied each frame from the player's move flag; spawning and cleanup in Update wait while it
	/// is true.
	/// </summary>
	public bool playerMoving;

	/// <summary>
	/// Cleared by the -1 case of checkNextNum; while it is false, Update deletes leftover targets
	/// and timers every frame.
	/// </summary>
	public bool isReady;

	public Transform battleTransform;

	public Transform playerClearRoundTransform;

	public Transform clearTop;

	public Transform clearBottom;

	/// <summary>
	/// Set by winGame so that the prefs are saved and the clear overlays spawned only on the first
	/// call.
	/// </summary>
	public bool createdClear;

	public Transform stabPrefab;

	public Transform panelPrefab1;

	public Transform panelPrefab2;

	/// <summary>
	/// True when a new set of targets may be spawned; Update clears it as soon as it starts one,
	/// and checkNextNum sets it again when a step ends on nextNum 10, 11 or -1.
	/// </summary>
	public bool moveNow = true;

	/// <summary>
	/// Filled in Start from panelPrefab1 and panelPrefab2 and indexed by panel number in
	/// createSwingAttack.
	/// </summary>
	public Transform[] panelPrefab;

	public Sprite touchPanel2;

	/// <summary>
	/// Progress code read by checkNextNum: 2, 10, 11 and -1 each trigger an action; this class
	/// itself only ever resets it to 1.
	/// </summary>
	public int nextNum = 1;

	public Transform comboTextPrefab;

	/// <summary>
	/// Successful steps in the current exchange; reset to 0 by creatPlayerModeTexture and replaced
	/// by maxCombo when a counter meets a swing.
	/// </summary>
	public int combo;

	/// <summary>
	/// Panels per swing attack; it must stay at or below 2, the length of panelPrefab, because
	/// createSwingAttack reads panelPrefab[i] for every index.
	/// </summary>
	public int battlePanelNum = 2;

	public bool gameOver;

	public Transform gameOverTop;

	public Transform gameOverBottom;

	public virtual void Start()
	{
		panelPrefab = new Transform[2]
		{
			panelPrefab1,
			panelPrefab2
		};
	}

	/// <summary>
	/// Per-frame driver. On game over the flag is cleared before gameOverFunction runs, so the end
	/// overlays spawn once for each time the flag is set.
	/// </summary>
	public virtual void Update()
	{
		if (!getGameOver())
		{
			playerController playerControllerScript = (playerController)playerGameObject.GetComponent(typeof(playerController));
			playerMoving = playerControllerScript.move;
			if (!playerMoving)
			{
				if (getReady())
				{
					// moveNow is cleared straight after the coroutine starts, so later frames do
					// not start another spawn during its 0.2 second wait.
					if (moveNow)
					{
						if (playerAttackMode == 0)
						{
							StartCoroutine_Auto(createSwingAttack());
						}
						else if (playerAttackMode == 1)
						{
							StartCoroutine_Auto(createStabMode());
						}
						else if (playerAttackMode == 2)
						{
							createCounterAttack();
						}
						moveNow = false;
					}
				}
				else if (!getReady())
				{
					// Not ready: the leftover targets, timers and input objects are looked up by
					// their clone names and removed on every frame.
					GameObject panel1Object = GameObject.Find("panel1(Clone)");
					if (panel1Object != null)
					{
						battleTexture battleTextureScript = (battleTexture)panel1Object.GetComponent(typeof(battleTexture));
						battleTextureScript.destroyGameObject();
					}
					GameObject stabObject = GameObject.Find("stab(Clone)");
					if (stabObject != null)
					{
						stab stabScript = (stab)stabObject.GetComponent(typeof(stab));
						stabScript.destroyGameObject();
					}
					UnityEngine.Object.Destroy(GameObject.Find("touchtimer(Clone)"));
					UnityEngine.Object.Destroy(GameObject.Find("timer(Clone)"));
					UnityEngine.Object.Destroy(GameObject.Find("drag(Clone)"));
					UnityEngine.Object.Destroy(GameObject.Find("touch(Clone)"));
				}
			}
			// Runs every frame the game is not over, even while the player moves, so a step can
			// end during movement.
			checkNextNum();
		}
		else if (getGameOver())
		{
			setGameOver(false);
			gameOverFunction();
		}
	}

	public virtual void createCounterAttack()
	{
	}

	/// <summary>
	/// Waits 0.2 seconds, then places one stab target at a random point in the same area the swing
	/// panels use: x from 382.8 to 396.5, y from 2 to 6.6.
	/// </summary>
	public virtual IEnumerator createStabMode()
	{
		yield return new WaitForSeconds(0.2f);
		float x = UnityEngine.Random.Range(382.8f, 396.5f);
		float y = UnityEngine.Random.Range(2f, 6.6f);
		UnityEngine.Object.Instantiate(stabPrefab, new Vector3(x, y, 0f), Quaternion.identity);
	}

	/// <summary>
	/// After 0.2 seconds it places battlePanelNum panels, redrawing any point that lies within 2
	/// units on both axes of a stored panel; panel i uses panelPrefab[i] and sits at depth z = i.
	/// </summary>
	public virtual IEnumerator createSwingAttack()
	{
		yield return new WaitForSeconds(0.2f);
		float[] panelX = new float[battlePanelNum];
		float[] panelY = new float[battlePanelNum];
		for (int i = 0; i < battlePanelNum; i++)
		{
			float x = UnityEngine.Random.Range(382.8f, 396.5f);
			float y = UnityEngine.Random.Range(2f, 6.6f);
			// Slots not filled yet still hold 0, far below the drawn x range, so they never cause
			// a clash. Example: a stored panel at (390, 4) rejects (391.5, 5.0), since both
			// differences are within 2, but accepts (393, 5.0).
			for (int j = 0; j < battlePanelNum; j++)
			{
				// A clash draws a new point and sets j to 0, so the while tests the new point against
				// index 0 again before the loop's j++ moves on to 1.
				while (x <= panelX[j] + 2f && x >= panelX[j] - 2f && y >= panelY[j] - 2f && y <= panelY[j] + 2f)
				{
					x = UnityEngine.Random.Range(382.8f, 396.5f);
					y = UnityEngine.Random.Range(2f, 6.6f);
					j = 0;
				}
			}
			panelX[i] = x;
			panelY[i] = y;
			UnityEngine.Object.Instantiate(panelPrefab[i], new Vector3(x, y, i), Quaternion.identity);
		}
	}

	/// <summary>
	/// Plays the combo sound and adds one to combo. From the second step on it swaps the text: it
	/// destroys the object named comboText and spawns a new one under that name, so the next call
	/// can find it. Example: combo going from 1 to 2 shows the first text, and going from 2 to 3
	/// replaces it.
	/// </summary>
	public virtual void comboFunction()
	{
		UnityEngine.Object.Instantiate(comboSoundBox, new Vector3(0f, 0f, 0f), Quaternion.identity);
		combo++;
		if (combo >= 2)
		{
			UnityEngine.Object.Destroy(GameObject.Find("comboText"));
		}
		if (combo >= 2)
		{
			UnityEngine.Object.Instantiate(comboTextPrefab, new Vector3(transform.position.x + -12f, transform.position.y - 1.68f, transform.position.z - 11.75528f), Quaternion.Euler(27.5031f, 340.7626f, 20.32234f)).name = "comboText";
		}
	}

	/// <summary>
	/// Acts on nextNum every frame: 2 changes panel2's sprite to touchPanel2, 10 and 11 end a swing
	/// or stab step by destroying its target and adding a combo step, and -1 ends the whole
	/// exchange.
	/// </summary>
	public virtual void checkNextNum()
	{
		if (nextNum == 2)
		{
			// This branch repeats every frame while nextNum stays 2, and panel2(Clone) must exist
			// then, because its result is used without a null check.
			GameObject panel2Object = GameObject.Find("panel2(Clone)");
			SpriteRenderer spriteRenderer = (SpriteRenderer)panel2Object.GetComponent(typeof(SpriteRenderer));
			spriteRenderer.sprite = touchPanel2;
		}
		else if (nextNum == 10)
		{
			// panel1(Clone) must exist at this point; resetting nextNum to 1 stops the branch from
			// running again on the next frame.
			GameObject panel1Object = GameObject.Find("panel1(Clone)");
			battleTexture battleTextureScript = (battleTexture)panel1Object.GetComponent(typeof(battleTexture));
			battleTextureScript.destroyGameObject();
			nextNum = 1;
			comboFunction();
			moveNow = true;
		}
		else if (nextNum == 11)
		{
			// stab(Clone) must exist at this point; it is handled like the swing case above.
			GameObject stabObject = GameObject.Find("stab(Clone)");
			stab stabScript = (stab)stabObject.GetComponent(typeof(stab));
			stabScript.destroyGameObject();
			nextNum = 1;
			comboFunction();
			moveNow = true;
		}
		else if (nextNum == -1)
		{
			// maxCombo is raised before gameRules runs, so a counter against a swing can use this
			// exchange's combo. Example: combo 5 with maxCombo 3 makes maxCombo 5, and gameRules
			// then sets combo to 5.
			if (combo > maxCombo)
			{
				maxCombo = combo;
			}
			// With ready cleared, Update keeps deleting targets on later frames until the flag is
			// set again through setReady.
			setReady(false);
			GameObject panel1Object = GameObject.Find("panel1(Clone)");
			if (panel1Object != null)
			{
				battleTexture battleTextureScript = (battleTexture)panel1Object.GetComponent(typeof(battleTexture));
				battleTextureScript.destroyGameObject();
			}
			GameObject stabObject = GameObject.Find("stab(Clone)");
			if (stabObject != null)
			{
				stab stabScript = (stab)stabObject.GetComponent(typeof(stab));
				stabScript.destroyGameObject();
			}
			UnityEngine.Object.Destroy(GameObject.Find("touchtimer(Clone)"));
			UnityEngine.Object.Destroy(GameObject.Find("timer(Clone)"));
			UnityEngine.Object.Destroy(GameObject.Find("drag(Clone)"));
			UnityEngine.Object.Destroy(GameObject.Find("touch(Clone)"));
			// combo still holds this exchange's count here; creatPlayerModeTexture resets it to 0
			// later.
			gameRules(playerAttackMode, enemyAttackMode);
			nextNum = 1;
			moveNow = true;
			clearRound++;
		}
	}

	/// <summary>
	/// Stops the audio on the object named Main Camera and spawns the two game over overlays.
	/// </summary>
	public virtual void gameOverFunction()
	{
		GameObject mainCameraObject = GameObject.Find("Main Camera");
		AudioSource audioSource = (AudioSource)mainCameraObject.GetComponent(typeof(AudioSource));
		audioSource.audio.Stop();
		UnityEngine.Object.Instantiate(gameOverTop, new Vector3(0.5f, 0.5f, 10f), Quaternion.identity);
		UnityEngine.Object.Instantiate(gameOverBottom, new Vector3(0.5f, 0.5f, 10f), Quaternion.identity);
	}

	public virtual void createBattleTexture()
	{
		UnityEngine.Object.Instantiate(battleTransform, new Vector3(0f, 0f, 0f), Quaternion.identity);
	}

	/// <summary>
	/// Prepares the next exchange: it resets combo, turns off the enemy's counterAttackMode, spawns
	/// the clear-round object and removes the four logos left by the previous gameRules.
	/// </summary>
	public virtual void creatPlayerModeTexture()
	{
		combo = 0;
		enemyController enemyControllerScript = (enemyController)enemyGameObject.GetComponent(typeof(enemyController));
		enemyControllerScript.counterAttackMode = false;
		UnityEngine.Object.Instantiate(playerClearRoundTransform, new Vector3(0f, 0f, 0f), Quaternion.identity);
		destroyLogo();
	}

	public virtual void setReady(bool ready)
	{
		isReady = ready;
	}

	public virtual bool getReady()
	{
		return isReady;
	}

	/// <summary>
	/// Reads the player controller's attacking flag fresh on each call.
	/// </summary>
	public virtual bool getAttacking()
	{
		playerController playerControllerScript = (playerController)playerGameObject.GetComponent(typeof(playerController));
		return playerControllerScript.attacking;
	}

	public virtual void setGameOver(bool inputBoolean)
	{
		gameOver = inputBoolean;
	}

	public virtual bool getGameOver()
	{
		return gameOver;
	}

	/// <summary>
	/// Saves MaxCombo, ClearRound and BattleScene to PlayerPrefs and writes them out, then stops
	/// the camera audio and spawns the overlays named clearTop and clearBottom; later calls do
	/// nothing because of createdClear.
	/// </summary>
	public virtual void winGame()
	{
		if (!createdClear)
		{
			PlayerPrefs.SetInt("MaxCombo", maxCombo);
			PlayerPrefs.SetInt("ClearRound", clearRound);
			PlayerPrefs.SetInt("BattleScene", battleScene);
			PlayerPrefs.Save();
			createdClear = true;
			GameObject mainCameraObject = GameObject.Find("Main Camera");
			AudioSource audioSource = (AudioSource)mainCameraObject.GetComponent(typeof(AudioSource));
			audioSource.audio.Stop();
			UnityEngine.Object.Instantiate(clearTop, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity).name = "clearTop";
			UnityEngine.Object.Instantiate(clearBottom, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity).name = "clearBottom";
		}
	}

	/// <summary>
	/// Resolves an exchange from the two mode codes. The confirm sound and the enemy combo draw
	/// happen for any codes; after that, each pair from 0 to 2 enters exactly one branch, which
	/// spawns mode logos and success or failure logos into the fields that destroyLogo clears and
	/// starts one coroutine on each controller. The checks are separate ifs, so codes outside 0 to
	/// 2 spawn nothing more.
	/// </summary>
	public virtual void gameRules(int inPlayerAttackMode, int inEnemyAttackMode)
	{
		UnityEngine.Object.Instantiate(confirmSoundBox, new Vector3(0f, 0f, 0f), Quaternion.identity);
		playerController playerControllerScript = (playerController)playerGameObject.GetComponent(typeof(playerController));
		enemyController enemyControllerScript = (enemyController)enemyGameObject.GetComponent(typeof(enemyController));
		enemyCombo = enemyControllerScript.randomCombo();
		// Swing against swing: the player succeeds only with a nonzero combo, while the enemy's
		// swing plays either way and its logo always shows success.
		if (inPlayerAttackMode == 0 && inEnemyAttackMode == 0)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerSwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemySwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			if (combo == 0)
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(0, combo));
				StartCoroutine_Auto(enemyControllerScript.swingAttack(enemyCombo));
			}
			else
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerSuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.swingAttack(combo));
				StartCoroutine_Auto(enemyControllerScript.swingAttack(enemyCombo));
			}
			enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemySuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
		}
		// Swing against stab: with no combo the enemy's stab wins; with a combo the player's swing
		// wins and the enemy fails.
		if (inPlayerAttackMode == 0 && inEnemyAttackMode == 1)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerSwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemyStabLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			if (combo == 0)
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemySuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(0, combo));
				StartCoroutine_Auto(enemyControllerScript.stab(enemyCombo));
			}
			else
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerSuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemyUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.swingAttack(combo));
				StartCoroutine_Auto(enemyControllerScript.attackUnsuccessful(1, combo));
			}
		}
		// Swing against counter: a nonzero combo lets the enemy counter using both combos, and
		// with zero combo both sides fail.
		if (inPlayerAttackMode == 0 && inEnemyAttackMode == 2)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerSwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemyCounterattackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			if (combo != 0)
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemySuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(0, combo));
				StartCoroutine_Auto(enemyControllerScript.counterAttack(enemyCombo, combo));
			}
			else
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemyUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(0, combo));
				StartCoroutine_Auto(enemyControllerScript.attackUnsuccessful(2, combo));
			}
		}
		// Stab against swing: the player fails whatever the combo.
		if (inPlayerAttackMode == 1 && inEnemyAttackMode == 0)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerStabLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemySwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemySuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(1, combo));
			StartCoroutine_Auto(enemyControllerScript.swingAttack(enemyCombo));
		}
		// Stab against stab follows the same pattern as swing against swing.
		if (inPlayerAttackMode == 1 && inEnemyAttackMode == 1)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerStabLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemyStabLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			if (combo == 0)
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(1, combo));
				StartCoroutine_Auto(enemyControllerScript.stab(enemyCombo));
			}
			else
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerSuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.stab(combo));
				StartCoroutine_Auto(enemyControllerScript.stab(enemyCombo));
			}
			enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemySuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
		}
		// Stab against counter: with no combo the enemy's counter wins, otherwise the player's
		// stab succeeds.
		if (inPlayerAttackMode == 1 && inEnemyAttackMode == 2)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerStabLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemyCounterattackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			if (combo == 0)
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemySuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(1, combo));
				StartCoroutine_Auto(enemyControllerScript.counterAttack(enemyCombo, combo));
			}
			else
			{
				playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerSuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemyUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
				StartCoroutine_Auto(playerControllerScript.stab(combo));
				StartCoroutine_Auto(enemyControllerScript.attackUnsuccessful(2, combo));
			}
		}
		// Counter against swing is the only case where the player's counter succeeds: combo is
		// replaced by maxCombo, a combo text is spawned, and both coroutines receive maxCombo.
		if (inPlayerAttackMode == 2 && inEnemyAttackMode == 0)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerCounterattackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemySwingAttackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerSuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemyUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			combo = maxCombo;
			UnityEngine.Object.Instantiate(comboTextPrefab, new Vector3(transform.position.x + -12f, transform.position.y - 1.68f, transform.position.z - 11.75528f), Quaternion.Euler(27.5031f, 340.7626f, 20.32234f)).name = "comboText";
			StartCoroutine_Auto(playerControllerScript.counterattack(maxCombo));
			StartCoroutine_Auto(enemyControllerScript.attackUnsuccessful(0, maxCombo));
		}
		// Counter against stab: the player fails, and the player coroutine receives enemyCombo
		// rather than combo.
		if (inPlayerAttackMode == 2 && inEnemyAttackMode == 1)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerCounterattackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemyStabLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemySuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(2, enemyCombo));
			StartCoroutine_Auto(enemyControllerScript.stab(enemyCombo));
		}
		// Counter against counter: both sides fail.
		if (inPlayerAttackMode == 2 && inEnemyAttackMode == 2)
		{
			playerLogoObject = (GameObject)UnityEngine.Object.Instantiate(playerCounterattackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemyLogoObject = (GameObject)UnityEngine.Object.Instantiate(enemyCounterattackLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			playerSuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(playerUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			enemySuccessfulObject = (GameObject)UnityEngine.Object.Instantiate(enemyUnsuccessfulLogoObject, new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
			StartCoroutine_Auto(playerControllerScript.attackUnsuccessful(2, combo));
			StartCoroutine_Auto(enemyControllerScript.attackUnsuccessful(2, combo));
		}
	}

	/// <summary>
	/// Destroys the four objects stored by the most recent gameRules call.
	/// </summary>
	public virtual void destroyLogo()
	{
		UnityEngine.Object.Destroy(playerLogoObject);
		UnityEngine.Object.Destroy(enemyLogoObject);
		UnityEngine.Object.Destroy(playerSuccessfulObject);
		UnityEngine.Object.Destroy(enemySuccessfulObject);
	}

	public virtual void Main()
	{
	}
}
