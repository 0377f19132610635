/*
 * Runs one enemy in a turn-based duel. On Start it registers itself with the player's controller,
 * and its attack coroutines play animations and sounds while filling damageArray with the hits the
 * player will take. getDamage and getCounterattackDamage take the player's hits, lower VIT against
 * DEX, update the HP bar and floating hit numbers, then either strike back or mark the enemy dead.
 * Update watches VIT and nextEnemy to hand over to the next foe or end the game, and plays the
 * idle clip whenever no attack runs.
 */
using UnityEngine;
using System.Collections;

public class enemyController : MonoBehaviour
{
    public GameObject swingSoundBox, stabSoundBox, enemyHPBarGameObject, playerGameObject,
        ninjaModelHitGameObject, gameLogicGameObject, bossParticleObject, bodyMeshGameObject, 
        bladeMeshGameObject, flashGameObject;
    public bool strengthSwingAttack, strengthStab, strengthCounterAttack, counterAttackMode;
    /// <summary>
    /// VIT is current health and is lowered by every hit. DEX is subtracted from each incoming hit,
    /// and STR is the base of each hit this enemy deals. totalVIT is not changed here; enemyHPText
    /// shows it as the maximum.
    /// </summary>
    public int totalVIT = 10000, VIT = 10000, DEX = 0, STR = 100;
    public int combo;
    /// <summary>
    /// Growth per combo step: hit i deals floor(STR + STR * comboConstant * i), so STR 100 and 0.5
    /// give 100, 150 and 200 for three hits.
    /// </summary>
    public float comboConstant;
    public int minCombo, maxCombo;
    /// <summary>
    /// Hits for the enemy's next strike back. The attack coroutines write it, and getDamage and
    /// counterAttack read it.
    /// </summary>
    public int[] damageArray;
    public bool swingMove;
    public float speed = -9;
    public AnimationClip idleClip, swingAttackClip, stabClip, DefenseClip, counterattackClip;
    /// <summary>
    /// True while an attack animation plays; Update forces the idle clip only when it is false.
    /// </summary>
    public bool attacking;
    public bool boss;
    /// <summary>
    /// Raised by the damage coroutines two seconds after VIT reaches 0; Update then runs the death
    /// hand-over.
    /// </summary>
    public bool nextEnemy;
    public GameObject hitTextTransform;
    public Transform enemyDeadParticleTransform;
    /// <summary>
    /// Last single hit taken, after DEX; it is 0 when the incoming array starts with 0.
    /// </summary>
    public int damageByPlayer;
    /// <summary>
    /// Seconds waited after each hit before its number appears.
    /// </summary>
    public float animationWaitingTimeConstant = 6;

    /// <summary>
    /// Points the player's controller at this enemy, clears its destroy flag, then asks gameLogic
    /// to build the battle texture.
    /// </summary>
    void Start()
    {
        playerController playerControllerScript = 
            (playerController) playerGameObject.GetComponent(typeof(playerController));
        playerControllerScript.enemyGameObject = gameObject;
        playerControllerScript.destroyEnemy = false;
        playerControllerScript.ninjaModelHitGameObject = ninjaModelHitGameObject;
        gameLogic gameLogicScript = (gameLogic) gameLogicGameObject.GetComponent(typeof(gameLogic));
        gameLogicScript.createBattleTexture();
    }

    void Update()
    {
        // Reaching 0 alone does nothing here. The hand-over waits for nextEnemy, which is set only
        // after the death particle has spawned.
        if (VIT <= 0)
        {
            playerController playerControllerScript = (playerController) 
                playerGameObject.GetComponent(typeof(playerController));

            gameLogic gameLogicScript = (gameLogic) gameLogicGameObject.GetComponent(typeof(gameLogic));
            
            if (nextEnemy == true)
            {
                // A boss ends the game with a win; any other enemy first calls nextEnemy on the
                // player, then the shared death call.
                if (boss == true)
                {
                    playerControllerScript.enemyDeadFunction(gameObject);
                    playerControllerScript.destroyEnemy = true;
                    gameLogicScript.winGame();
                    gameLogicScript.createdClear = true;
                    gameLogicScript.destroyLogo();
                }
                else if (!boss)
                {
                    playerControllerScript.nextEnemy();
                    playerControllerScript.enemyDeadFunction(gameObject);
                    playerControllerScript.destroyEnemy = true;
                    gameLogicScript.destroyLogo();
                }
            }
        }

        if (!attacking)
            animation.Play(idleClip.name);

        // Moves along local z at speed units per second, so the default -9 moves backward.
        if (swingMove)
            transform.Translate(0, 0, Time.deltaTime * speed * 1);
    }

    /// <summary>
    /// Applies the player's hits one at a time, then strikes back unless counterAttackMode is on or
    /// the enemy died. A first entry of 0 means no hit and skips the loop, even if later entries
    /// are non-zero.
    /// </summary>
    public IEnumerator getDamage(int[] inDamageArray)
    {
        HPController HPControllerScript = (HPController) enemyHPBarGameObject.GetComponent(typeof(HPController));

        if (inDamageArray[0] == 0)
            damageByPlayer = 0;
        else
        {
            GameObject[] hitTextGameObject = null;
            hitTextGameObject = new GameObject[inDamageArray.Length];

            for (int i = 0; i < inDamageArray.Length; i++)
            {
                // Each hit is reduced by DEX, and a hit at or below DEX still costs 1 VIT. With
                // DEX 20, a hit of 150 removes 130 and a hit of 15 removes 1.
                if (inDamageArray[i] > DEX)
                {
                    // Clamps so a killing hit leaves VIT at 0, while damageByPlayer still reports
                    // the full reduced hit.
                    if (VIT - (inDamageArray[i] - DEX) <= 0)
                        VIT = 0;
                    else
                        VIT -= (inDamageArray[i] - DEX);

                    damageByPlayer = (inDamageArray[i] - DEX);
                }
                else
                {
                    VIT -= 1;
                    damageByPlayer = 1;
                }

                // The HP bar is told at once, but the number appears only after the wait. Three
                // hits therefore take 18 s at the default of 6.
                HPControllerScript.setDamage(damageByPlayer);

                yield return new WaitForSeconds(animationWaitingTimeConstant);

                // The number spawns 0.5 units along x from the hit model.
                hitTextGameObject[i] = (GameObject) Instantiate(hitTextTransform,
                new Vector3(ninjaModelHitGameObject.transform.position.x + 0.5f,
                ninjaModelHitGameObject.transform.position.y,
                ninjaModelHitGameObject.transform.position.z), Quaternion.identity);
                hitText hitTextScript = (hitText)hitTextGameObject[i].GetComponent(typeof(hitText));
                StartCoroutine(hitTextScript.printDamage(damageByPlayer));
            }

        }

        // The death particle appears at ground height (y 0) under the hit model, rotated -90 on x,
        // and nextEnemy is raised half a second later.
        if (VIT <= 0)
        {
            yield return new WaitForSeconds(1.5f);
            Instantiate(enemyDeadParticleTransform, new Vector3(ninjaModelHitGameObject.transform.position.x,
            0, ninjaModelHitGameObject.transform.position.z), Quaternion.Euler(-90, 0, 0));
            yield return new WaitForSeconds(0.5f);
            nextEnemy = true;
        }
        else
        {
            yield return new WaitForSeconds(1.5f);
            // In counter-attack mode this strike back is skipped, because counterAttack sends its
            // own damageArray to the player.
            if (!counterAttackMode)
            {
                playerController playerControllerScript = (playerController)
                    playerGameObject.GetComponent(typeof(playerController));
                // Uses whatever damageArray the last attack coroutine wrote, so one of them must
                // have run first.
                StartCoroutine(playerControllerScript.getDamage(damageArray));
            }
        }

        // Removes an object named comboText, if one exists, at the end of the exchange.
        Destroy(GameObject.Find("comboText"));
    }

    /// <summary>
    /// Same hit handling as getDamage, except that a surviving enemy does not strike back; the
    /// player's controller checks for game over instead.
    /// </summary>
    public IEnumerator getCounterattackDamage(int[] inDamageArray)
    {
        HPController HPControllerScript = (HPController)enemyHPBarGameObject.GetComponent(typeof(HPController));

        if (inDamageArray[0] == 0)
            damageByPlayer = 0;
        else
        {
            GameObject[] hitTextGameObject = null;
            hitTextGameObject = new GameObject[inDamageArray.Length];

            for (int i = 0; i < inDamageArray.Length; i++)
            {
                if (inDamageArray[i] > DEX)
                {
                    if (VIT - (inDamageArray[i] - DEX) <= 0)
                        VIT = 0;
                    else
                        VIT -= (inDamageArray[i] - DEX);

                    damageByPlayer = (inDamageArray[i] - DEX);
                }
                else
                {
                    VIT -= 1;
                    damageByPlayer = 1;
                }

                HPControllerScript.setDamage(damageByPlayer);

                yield return new WaitForSeconds(animationWaitingTimeConstant);

                hitTextGameObject[i] = (GameObject)Instantiate(hitTextTransform,
                    new Vector3(ninjaModelHitGameObject.transform.position.x + 0.5f,
                    ninjaModelHitGameObject.transform.position.y,
                    ninjaModelHitGameObject.transform.position.z), Quaternion.identity);
                hitText hitTextScript = (hitText)hitTextGameObject[i].GetComponent(typeof(hitText));
                StartCoroutine(hitTextScript.printDamage(damageByPlayer));
            }

        }

        if (VIT <= 0)
        {
            yield return new WaitForSeconds(1.5f);
            Instantiate(enemyDeadParticleTransform, new Vector3(ninjaModelHitGameObject.transform.position.x,
            0, ninjaModelHitGameObject.transform.position.z), Quaternion.Euler(-90, 0, 0));
            yield return new WaitForSeconds(0.5f);
            nextEnemy = true;
        }
        else
        {
            yield return new WaitForSeconds(1.5f);
            playerController playerControllerScript = (playerController)
                playerGameObject.GetComponent(typeof(playerController));
            playerControllerScript.checkGameOver();
        }

        Destroy(GameObject.Find("comboText"));
    }

    /// <summary>
    /// Fills damageArray for inEnemyCombo hits and plays the swing. A combo of 0 or less does
    /// nothing and leaves damageArray unchanged.
    /// </summary>
    public IEnumerator swingAttack(int inEnemyCombo)
    {
        combo = inEnemyCombo;

        if (combo == 1)
        {
            damageArray = new int[1];

            damageArray[0] = STR;

            yield return new WaitForSeconds(1);

            attacking = true;

            animation.Play(swingAttackClip.name);
            yield return new WaitForSeconds(1);
            Instantiate(swingSoundBox, new Vector3(0, 0, 0), Quaternion.identity);

            // Single hit: 1 + 1 + 2.1 s, about 4 s in all.
            yield return new WaitForSeconds(3 - 0.9f);

            attacking = false;

        }
        else if (combo > 1)
        {
            damageArray = new int[combo];

            for (int i = 0; i < combo; i++)
                damageArray[i] = Mathf.FloorToInt(STR + (STR * comboConstant * i));

            yield return new WaitForSeconds(1);

            attacking = true;

            animation.Play(swingAttackClip.name);
            yield return new WaitForSeconds(1);

            // One swing sound per hit, 0.1 s apart. The last wait shrinks by the same amount, so
            // combo 3 still ends 4 s after the start (1 + 1 + 0.3 + 1.7).
            for (int i = 0; i < combo; i++)
            {
                Instantiate(swingSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
                yield return new WaitForSeconds(0.1f);
            }

            yield return new WaitForSeconds(3 - 1 - (0.1f * combo));

            attacking = false;
        }

    }

    /// <summary>
    /// Same damage rule and timing as swingAttack, using the stab clip and sound.
    /// </summary>
    public IEnumerator stab(int inEnemyCombo)
    {
        combo = inEnemyCombo;
        if (combo == 1)
        {
            damageArray = new int[1];

            damageArray[0] = STR;

            yield return new WaitForSeconds(1);

            attacking = true;

            animation.Play(stabClip.name);
            yield return new WaitForSeconds(1);
            Instantiate(stabSoundBox, new Vector3(0, 0, 0), Quaternion.identity);

            yield return new WaitForSeconds(3 - 0.9f);

            attacking = false;
        }
        else if (combo > 1)
        {
            damageArray = new int[combo];

            for (int i = 0; i < combo; i++)
                damageArray[i] = Mathf.FloorToInt(STR + (STR * comboConstant * i));

            yield return new WaitForSeconds(1);

            attacking = true;
            // Clears the hit model's parent; by Unity's default it keeps its world position and no
            // longer follows the former parent.
            ninjaModelHitGameObject.transform.parent = null;

            animation.Play(stabClip.name);
            yield return new WaitForSeconds(1);

            Instantiate(stabSoundBox, new Vector3(0, 0, 0), Quaternion.identity);

            yield return new WaitForSeconds(3 - 0.9f);

            attacking = false;

        }
    }

    /// <summary>
    /// Holds a defence pose through the player's combo, then counters and sends damageArray to the
    /// player itself. counterAttackMode is set first so that getDamage skips its own strike back.
    /// </summary>
    public IEnumerator counterAttack(int incombo, int playerCombo)
    {
        counterAttackMode = true;
        combo = incombo;
        if (combo == 1)
        {
            damageArray = new int[1];

            damageArray[0] = STR;

            yield return new WaitForSeconds(1);

            attacking = true;

            animation.Play(DefenseClip.name);
            // Defence lasts 2.3 s plus 0.1 s per player hit before the counter clip starts; a
            // four-hit player combo gives 2.7 s.
            yield return new WaitForSeconds(2.3f + (playerCombo * 0.1f));

            animation.Play(counterattackClip.name);
            yield return new WaitForSeconds(1);
            Instantiate(swingSoundBox, new Vector3(0, 0, 0), Quaternion.identity);

            yield return new WaitForSeconds(1.6f);

            attacking = false;

        }
        else if (combo > 1)
        {
            damageArray = new int[combo];

            for (int i = 0; i < combo; i++)
                damageArray[i] = Mathf.FloorToInt(STR + (STR * comboConstant * i));

            yield return new WaitForSeconds(1);

            attacking = true;
            
            animation.Play(DefenseClip.name);
            yield return new WaitForSeconds(2.3f + (playerCombo * 0.1f));

            animation.Play(counterattackClip.name);
            yield return new WaitForSeconds(1);
            Instantiate(swingSoundBox, new Vector3(0, 0, 0), Quaternion.identity);

            yield return new WaitForSeconds(1.6f);

            attacking = false;

        }

        playerController playerControllerScript = (playerController)
            playerGameObject.GetComponent(typeof(playerController));
        // Runs after either branch. With incombo 0 or less, damageArray keeps its previous
        // content.
        StartCoroutine(playerControllerScript.getDamage(damageArray));
    }

    /// <summary>
    /// A foe attack that misses plays its animation and sound but deals no damage: its damageArray
    /// becomes {-1}, so the strike back in getDamage only ends the turn. Mode 3 only waits.
    /// </summary>
    public IEnumerator attackUnsuccessful(int inAttackMode, int incombo)
    {
        damageArray = new int[] { -1 };

        yield return new WaitForSeconds(1);

        if (inAttackMode == 1)
        {
            attacking = true;

            animation.Play(swingAttackClip.name);
            // The sound starts together with the animation, without the one-second delay a landed
            // hit has.
            Instantiate(swingSoundBox, new Vector3(0, 0, 0), Quaternion.identity);

            yield return new WaitForSeconds(3);

            attacking = false;
        }
        else if (inAttackMode == 2)
        {

            attacking = true;
            ninjaModelHitGameObject.transform.parent = null;


            animation.Play(stabClip.name);
            Instantiate(stabSoundBox, new Vector3(0, 0, 0), Quaternion.identity);

            yield return new WaitForSeconds(3);

            attacking = false;
        }
        else if(inAttackMode == 3)
        {
            
        }

        yield return new WaitForSeconds(1f);

        Destroy(GameObject.Find("comboText"));

    }

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so minCombo 1 and maxCombo 4 yield 1 to 3.
    /// </summary>
    public int randomCombo()
    {
        return Random.Range(minCombo, maxCombo);
    }
}
