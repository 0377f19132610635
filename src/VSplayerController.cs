/*
 * Runs one fighter in a two-player networked duel. It loads the local player's stats from
 * PlayerPrefs, swaps them with the peer over legacy Unity RPCs, and plays timed swing, stab and
 * counter coroutines that end by passing a damage array to the opposing controller. The same class
 * runs on both fighter objects. The object name "Player1" or "Player2" and whether its network
 * view is owned locally choose what each copy does. getDamageByOtherPlayer rolls misses, lowers
 * VIT and sends the total to the peer, which applies it through the TotalDamage RPCs before both
 * sides run checkGameOver. Attack modes, ready flags and combos are written into the shared
 * VSGameLogic component and sent on with OthersBuffered RPCs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class VSplayerController : MonoBehaviour {

	/// <summary>
	/// Prefabs spawned at the world origin to play the swing and stab sounds; counterattacks reuse
	/// swingSoundBox.
	/// </summary>
	public GameObject swingSoundBox, stabSoundBox;

	/// <summary>
	/// Set by findOtherPlayer to the controller on the opposing fighter; the attack coroutines call
	/// findOtherPlayer first, so it can be null before the first attack.
	/// </summary>
	public VSplayerController otherPlayerControllerScript  ;
	/// <summary>
	/// Forward speed in units per second, used by Update only while swingMove is true.
	/// </summary>
	public float speed = 0.2f  ;
	public GameObject bodyMeshGameObject;
	public GameObject bladeMeshGameObject;
	/// <summary>
	/// Found by name in Awake; every method that reaches VSGameLogic goes through it, so without a
	/// "GameLogic" object those calls throw.
	/// </summary>
	public GameObject gameLogicGameObject;
	public GameObject flashGameObject;
	/// <summary>
	/// Set in Start from the GameObject name; for any other name both stay false and the handshake
	/// in Update never runs.
	/// </summary>
	public bool IsPlayer1 , IsPlayer2 ;
	/// <summary>
	/// Cached references to both fighters, found by name; Update and the Initial RPCs look them up
	/// again while either is null.
	/// </summary>
	public GameObject player1Object, player2Object ;
	/// <summary>
	/// Last mode passed to setPlayer1AttackMode or setPlayer2AttackMode.
	/// </summary>
	public int playerAttackMode   ;
	/// <summary>
	/// Delay in seconds between hit effects in a combo; with the default 0.1, a 3-hit combo spreads
	/// its effects over 0.3 seconds.
	/// </summary>
	public float animationWaitingTimeConstant = 0.1f  ;
	/// <summary>
	/// HP bar children named "playerHPBar", looked up again before each damage is shown through
	/// their VSHPController.
	/// </summary>
	public GameObject thisPlayerHPBarGameObject, otherPlayerHPBarObject;
	public GameObject thisHitGameObject;
	/// <summary>
	/// Damage of the latest single hit after DEX is taken off, or 0 when the incoming array starts
	/// with 0.
	/// </summary>
	public int damageByPlayer   ;
	
	/// <summary>
	/// Stat levels loaded in Awake; PlayerPrefs returns 0 for a missing key, so a new profile
	/// starts at level 0. Only level is later overwritten, by the Initial RPCs.
	/// </summary>
	private int level ;
	private int currentExp ;
	private int maxExp ;
	private int VITLv ;
	private int DEXLv ;
	private int STRLv ;
	private int AGILv ;

	/// <summary>
	/// VIT as computed in Awake, kept as the maximum while VIT falls with damage; sent as element 0
	/// of playerAbility.
	/// </summary>
	public int totalVIT ;
	/// <summary>
	/// Current VIT works as hit points: damage subtracts from it, Update clamps it at 0, and
	/// checkGameOver ends the match at 0.
	/// </summary>
	public int VIT   ;
	public int DEX   ;
	public int AGI   ;
	public int STR   ;
	/// <summary>
	/// Growth per combo hit: hit i deals floor(STR + STR * comboConstant * i).
	/// </summary>
	public float comboConstant   ;
	/// <summary>
	/// Snapshot sent to the peer, laid out as [totalVIT, VIT, DEX, AGI, STR, level];
	/// sendPlayer1Initial and sendPlayer2Initial read it by the same indices, so both sides must
	/// change together.
	/// </summary>
	public int[] playerAbility ;
	public bool attacking ;
	/// <summary>
	/// Raw damage per hit, built by the attack coroutines; a single 0 element stands for combo 0,
	/// and getDamageByOtherPlayer then applies no hits.
	/// </summary>
	public int[] damageArray ;
	/// <summary>
	/// While true, Update moves this fighter forward every frame.
	/// </summary>
	public bool swingMove ;
	/// <summary>
	/// Marks a failed attack by this fighter; the TotalDamage RPCs run checkGameOver locally only
	/// when it is set, and checkGameOver clears it on both fighters when nobody has lost.
	/// </summary>
	public bool is1of2Fail ;
	/// <summary>
	/// Stays false until this player picks an attack mode; until then Update finds both fighters
	/// again and sends the ability snapshot every frame.
	/// </summary>
	public bool firstSelection ;
	public GameObject  hitTextTransform ;
	public Transform hit;
	/// <summary>
	/// The "playerHitGameObject" child of the opposing fighter, set by findOtherPlayer; hit and
	/// defense effects spawn at its position.
	/// </summary>
	public GameObject ninjaModelHitGameObject;
	public GameObject playerBladeMeshGameObject;
	public Transform DefenseTexture;
	public AnimationClip swingAttackClip;
	public AnimationClip stabClip;
	public AnimationClip DefenseClip;
	public AnimationClip counterattackClip;
	public AnimationClip idleClip;

	// Use this for initialization
	public virtual void Awake(){

		// Awake runs before Start and Update, so the game logic reference and stats are ready
		// before the handshake sends them.
		gameLogicGameObject = GameObject.Find ("GameLogic");

		//////////////////////////////
		// keeping & load data
		level = PlayerPrefs.GetInt("playerLevel");
		
		// Missing keys read as 0, so each stat level defaults to 0.
		VITLv = PlayerPrefs.GetInt ("playerVITLv");
		DEXLv = PlayerPrefs.GetInt ("playerDEXLv");
		STRLv = PlayerPrefs.GetInt ("playerSTRLv");
		AGILv = PlayerPrefs.GetInt ("playerAGILv");

		currentExp = PlayerPrefs.GetInt ("playerCurrentExp");

		// calculate ability

		abilityCalculate abilityCalculateScript = (abilityCalculate)gameObject.GetComponent(typeof(abilityCalculate));

		// abilityCalculate must be on this same GameObject; otherwise the cast gives null and this
		// call throws.
		maxExp = abilityCalculateScript.calculateMaxExp (level);
		// VIT starts equal to totalVIT, and the two differ only once damage lands.
		totalVIT = abilityCalculateScript.calculateVITValue (level, VITLv);

		VIT = abilityCalculateScript.calculateVITValue (level, VITLv);
		DEX = abilityCalculateScript.calculateDEXValue (level, DEXLv);
		AGI = abilityCalculateScript.calculateAGIValue (level, AGILv);
		STR = abilityCalculateScript.calculateSTRValue (level, STRLv);

	}
	
	public virtual void Start () {
		// The role comes from the object name alone; network ownership is checked separately
		// wherever damage and game over are handled.
		if (gameObject.name == "Player1") {
			IsPlayer1 = true;
		} else if (gameObject.name == "Player2") {
			IsPlayer2 = true;
		}
	}

	// Update is called once per frame
	public virtual void Update () {

		// set VIT >= 0
		if(VIT <= 0){
			// getDamageByOtherPlayer and the TotalDamage RPCs can push VIT below 0; this resets it
			// to 0 on the next frame.
			VIT = 0;
		}

		if (attacking == false) {
			// Restarts the idle clip every frame while no attack coroutine holds attacking; the
			// coroutines set attacking just before playing their own clip.
			animation.Play(idleClip.name);
		}

		if(swingMove == true){
			// Moves along local z by speed units per second; scaling by Time.deltaTime keeps the
			// distance independent of frame rate.
			transform.Translate(0,0 ,Time.deltaTime * speed * 1  );
		}

		// Player1 handshake: while either fighter is missing, find both by name. Once Player2
		// exists, destroy its "Main Camera" child and send this side's abilities with a buffered
		// RPC, so a peer that joins later still receives them.
		if(IsPlayer1 && (player1Object == null || player2Object == null)){
			player1Object = GameObject.Find("Player1");
			player2Object =  GameObject.Find ("Player2");

			if(player2Object != null){
				foreach (Transform child in player2Object.transform) {
					if (child.name == "Main Camera") {
						Destroy(child.gameObject);
					}
				}

				playerAbility = new int [6] ;
				playerAbility[0] = totalVIT ;
				playerAbility [1] = VIT;
				playerAbility [2] = DEX;
				playerAbility [3] = AGI;
				playerAbility [4] = STR;
				playerAbility [5] = level;
				networkView.RPC ("sendPlayer1Initial", RPCMode.OthersBuffered, playerAbility );
			}
		}


		else if(IsPlayer2){
			// Player2 handshake: moves the HUD children of both fighters to fixed world positions,
			// tells all peers it is ready when running as a client, and sends its own abilities.
			if(player1Object == null || player2Object == null ){
				player1Object = GameObject.Find("Player1");
				player2Object = GameObject.Find ("Player2");

				if(player1Object != null){
					foreach (Transform child in player1Object.transform) {
						if (child.name == "Main Camera") {
							Destroy(child.gameObject);
						}

						if(child.name == "HPText" ){
							Vector3 newPosition = child.gameObject.transform.position;
							// Player1's HP text, HP bar, battle icon and LV text share x 0.94 and
							// y 1.346516 and differ only in z; Player2's set below uses 0.5 for x
							// and y.
							newPosition.x = 0.94f;
							newPosition.y = 1.346516f;
							newPosition.z = 9.599396f;
							child.gameObject.transform.position = newPosition;
						}
						
						if(child.name == "playerHPBar"){
							Vector3 newPosition = child.gameObject.transform.position;
							newPosition.x = 0.94f;
							newPosition.y = 1.346516f;
							newPosition.z = 1.807983f;
							child.gameObject.transform.position = newPosition;
						}
						if(child.name == "playerBattleIcon"){
							Vector3 newPosition = child.gameObject.transform.position;
							newPosition.x = 0.94f;
							newPosition.y = 1.346516f;
							newPosition.z = 0.807983f;
							child.gameObject.transform.position = newPosition;
						}
	
						if(child.name == "LVText" ){
							Vector3 newPosition = child.gameObject.transform.position;
							newPosition.x = 0.94f;
							newPosition.y = 1.346516f;
							newPosition.z = 3.73941f;
							child.gameObject.transform.position = newPosition;
						}
					}
				}


				if(player2Object!=null){
					foreach (Transform child in player2Object.transform) {
						
						if(child.name == "HPText" ){
							Vector3 newPosition = child.gameObject.transform.position;
							newPosition.x = 0.5f;
							newPosition.y = 0.5f;
							newPosition.z =3.467934f;
							child.gameObject.transform.position = newPosition;

						}
						
						if(child.name == "playerHPBar"){
							Vector3 newPosition = child.gameObject.transform.position;
							newPosition.x = 0.5f;
							newPosition.y = 0.5f;
							newPosition.z = 3.717934f;
							child.gameObject.transform.position = newPosition;
						}

						if(child.name == "playerBattleIcon"){
							Vector3 newPosition = child.gameObject.transform.position;
							newPosition.x = 0.5f;
							newPosition.y = 0.5f;
							newPosition.z = 4.397934f;
							child.gameObject.transform.position = newPosition;
						}

						if(child.name == "LVText" ){
							Vector3 newPosition = child.gameObject.transform.position;
							newPosition.x = 0.5f;
							newPosition.y = 0.5f;
							newPosition.z = 3.73941f;
							child.gameObject.transform.position = newPosition;
						}
					}

				}

				// AllBuffered also runs ready locally, so createBattleTexture is called on both
				// machines.
				if(Network.isClient == true){
					networkView.RPC ("ready", RPCMode.AllBuffered , true);
				}

				// Same [totalVIT, VIT, DEX, AGI, STR, level] layout as the Player1 branch.
				playerAbility = new int [6] ;
				playerAbility[0] = totalVIT ;
				playerAbility [1] = VIT;
				playerAbility [2] = DEX;
				playerAbility [3] = AGI;
				playerAbility [4] = STR;
				playerAbility [5] = level;
				
				networkView.RPC ("sendPlayer2Initial", RPCMode.OthersBuffered, playerAbility );
			}
		}

		// Until an attack mode is chosen, the snapshot is sent again every frame, so the peer
		// keeps getting this side's current stats.
		if(IsPlayer1 == true && firstSelection == false){
			player1Object = GameObject.Find("Player1");
			player2Object = GameObject.Find("Player2");

			if(player2Object!=null){
				foreach (Transform child in player2Object.transform) {
					if (child.name == "Main Camera") {
						Destroy(child.gameObject);

					}
				}
				playerAbility = new int [6] ;
				playerAbility[0] = totalVIT ;
				playerAbility [1] = VIT;
				playerAbility [2] = DEX;
				playerAbility [3] = AGI;
				playerAbility [4] = STR;
				playerAbility [5] = level;
				networkView.RPC ("sendPlayer1Initial", RPCMode.OthersBuffered, playerAbility );
			}

		}

		else if(IsPlayer2 == true && firstSelection == false){
			// Unlike the branch above, this looks up both fighters every frame, not just while one
			// is missing.
			player1Object =  GameObject.Find("Player1");
			player2Object = GameObject.Find ("Player2");

			if(player1Object!=null){
				foreach (Transform child in player1Object.transform) {
					if (child.name == "Main Camera") {
						Destroy(child.gameObject);
					}

				playerAbility = new int [6] ;
				playerAbility[0] = totalVIT ;
				playerAbility [1] = VIT;
				playerAbility [2] = DEX;
				playerAbility [3] = AGI;
				playerAbility [4] = STR;
				playerAbility [5] = level;
				networkView.RPC ("sendPlayer2Initial", RPCMode.OthersBuffered, playerAbility );
				}
			}
		}
	}	
	
	/// <summary>
	/// Runs on the peer when Player1 loses on its own machine, so the receiving side shows the win
	/// screen; the string argument is not read.
	/// </summary>
	[RPC]
	public virtual void sendPlayer1LoseGame(string input){
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.setGameOver (true);
		gameLogicScript.winGame ();
		gameLogicScript.createdWinGame = true;
		gameLogicScript.destroyLogo ();
	}
	
	[RPC]
	public virtual void sendPlayer2LoseGame(string input){
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.setGameOver (true);
		gameLogicScript.winGame ();
		gameLogicScript.createdWinGame = true;
		gameLogicScript.destroyLogo ();
	}

	/// <summary>
	/// Reached through the AllBuffered RPC from Player2's handshake; the bool argument is not read.
	/// </summary>
	[RPC]
	public virtual void ready(bool input){
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.createBattleTexture ();
	}

	/// <summary>
	/// Copies the peer's snapshot onto the controller of the object named Player2, whichever copy
	/// receives the RPC, and writes the level text; if Player2 is not in the scene yet, nothing is
	/// copied.
	/// </summary>
	[RPC]
	public virtual void sendPlayer2Initial(int[] inputPlayerAbility  ){
		if (player2Object == null) {
			player1Object = GameObject.Find ("Player1");
			player2Object = GameObject.Find("Player2");
		} 
		
		if(player2Object != null){
			VSplayerController playerScript = (VSplayerController)player2Object.GetComponent (typeof(VSplayerController));
			playerScript.player1Object = player1Object;
			playerScript.player2Object = player2Object;
			playerScript.totalVIT= inputPlayerAbility[0] ;
			playerScript.VIT = inputPlayerAbility[1] ;
			playerScript.DEX =inputPlayerAbility[2] ;
			playerScript.AGI = inputPlayerAbility[3] ;
			playerScript.STR = inputPlayerAbility[4] ;
			playerScript.level = inputPlayerAbility[5];

			foreach (Transform child in player2Object.transform) {
				if(child.name == "LVText"){
					((VSLVBattleText)child.gameObject.GetComponent(typeof(VSLVBattleText))).guiText.text = level + "";
				}
			}
		}
	}

	/// <summary>
	/// Player1 mirror of sendPlayer2Initial, reading the same indices.
	/// </summary>
	[RPC]
	public virtual void sendPlayer1Initial(int[] inputPlayerAbility  ){
		if(player1Object == null ){
			player1Object = GameObject.Find("Player1");
			player2Object = GameObject.Find ("Player2");
		}

		if(player1Object != null){
			VSplayerController playerScript = (VSplayerController)player1Object.GetComponent (typeof(VSplayerController));
			playerScript.player1Object = player1Object;
			playerScript.player2Object = player2Object;
			playerScript.totalVIT= inputPlayerAbility[0] ;
			playerScript.VIT = inputPlayerAbility[1] ;
			playerScript.DEX =inputPlayerAbility[2] ;
			playerScript.AGI = inputPlayerAbility[3] ;
			playerScript.STR = inputPlayerAbility[4] ;
			playerScript.level = inputPlayerAbility[5];

			foreach (Transform child in player1Object.transform) {
				if(child.name == "LVText"){
					((VSLVBattleText)child.gameObject.GetComponent(typeof(VSLVBattleText))).guiText.text = level + "";
				}
			}
		}
	}

	/// <summary>
	/// Only way to read the private level from outside.
	/// </summary>
	public virtual int getLevel(){
		return level;
	}

	/// <summary>
	/// Local choice for Player1: sets firstSelection, which stops the per-frame snapshot in Update,
	/// records the mode and ready state in VSGameLogic, and forwards the mode to the peer.
	/// </summary>
	public virtual void setPlayer1AttackMode(int inputAttackMode){
		firstSelection = true;

		playerAttackMode = inputAttackMode;
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.player1AttackMode = inputAttackMode;

		gameLogicScript.setPlayer1Ready (true);

		if (inputAttackMode == 2 || inputAttackMode == 3) {
			gameLogicScript.nextNum = -1;
		}
		networkView.RPC ("sendPlayer1Attack", RPCMode.OthersBuffered, inputAttackMode);
	}

	public virtual void setPlayer2AttackMode(int inputAttackMode){
		firstSelection = true;
	
		playerAttackMode = inputAttackMode;
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.player2AttackMode = inputAttackMode;

		gameLogicScript.setPlayer2Ready (true);

		if (inputAttackMode == 2 || inputAttackMode == 3) {
			gameLogicScript.nextNum = -1;
		}
		networkView.RPC ("sendPlayer2Attack", RPCMode.OthersBuffered, inputAttackMode);
	
	}

	/// <summary>
	/// Peer side of setPlayer2AttackMode: records the mode and ready state and also sets
	/// getOtherPlayerAttackMode, which the local setter leaves alone.
	/// </summary>
	[RPC]
	public virtual void sendPlayer2Attack(int  inputAttackMode ){
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.player2AttackMode = inputAttackMode;

		gameLogicScript.setPlayer2Ready (true);
		gameLogicScript.getOtherPlayerAttackMode = true;
	
	}

	[RPC]
	public virtual void sendPlayer1Attack(int  inputAttackMode){
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.player1AttackMode = inputAttackMode;

		gameLogicScript.setPlayer1Ready (true);
		gameLogicScript.getOtherPlayerAttackMode = true;
	}


	/// <summary>
	/// Only forwards the flag; this side's VSGameLogic is changed only by the receiving RPC on the
	/// peer.
	/// </summary>
	public virtual void setPlayer1Ready(bool inputReady){
		networkView.RPC ("sendPlayer1Ready", RPCMode.OthersBuffered, inputReady);
	}
	[RPC]
	public virtual void sendPlayer1Ready(bool inputReady ){
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.setPlayer1Ready (inputReady);

	}

	public virtual void setPlayer2Ready(bool inputReady){
		networkView.RPC ("sendPlayer2Ready", RPCMode.OthersBuffered, inputReady);
	}

	[RPC]
	public virtual void sendPlayer2Ready(bool inputReady ){
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));
		gameLogicScript.setPlayer2Ready (inputReady);

	}
	
	/// <summary>
	/// The peer hands the combo to VSGameLogic as the other player's combo.
	/// </summary>
	public virtual void setPlayer1Combo(int inputCombo){
		networkView.RPC ("sendPlayer1Combo", RPCMode.OthersBuffered, inputCombo );
	}

	[RPC]
	public virtual void sendPlayer1Combo(int inputCombo){
		
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));



		gameLogicScript.setOtherPlayerCombo (inputCombo);
	}

	public virtual void setPlayer2Combo(int inputCombo){
		networkView.RPC ("sendPlayer2Combo", RPCMode.OthersBuffered, inputCombo );

	}

	[RPC]
	public virtual void sendPlayer2Combo(int inputCombo){
		
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent (typeof (VSGameLogic));

		gameLogicScript.setOtherPlayerCombo (inputCombo);
	}

	/// <summary>
	/// Points otherPlayerControllerScript and ninjaModelHitGameObject at the other player.
	/// </summary>
	public virtual void findOtherPlayer(){
		// Needs player1Object and player2Object already filled in by the handshake; if the
		// opponent has no "playerHitGameObject" child, the previous anchor is kept.
		if(gameObject.name == "Player1"){
			otherPlayerControllerScript = (VSplayerController)player2Object.GetComponent(typeof(VSplayerController));
			
			foreach(Transform child in player2Object.transform){
				if(child.name == "playerHitGameObject"){
					ninjaModelHitGameObject = child.gameObject;
				}
			}
			
		}else if(gameObject.name == "Player2"){
			otherPlayerControllerScript = (VSplayerController)player1Object.GetComponent(typeof(VSplayerController));
			
			foreach(Transform child in player1Object.transform){
				if(child.name == "playerHitGameObject"){
					ninjaModelHitGameObject = child.gameObject;
				}
			}
		}
	}
	/// <summary>
	/// Builds damageArray from STR and combo, waits 1 s, plays the swing clip, plays the sound 1 s
	/// later and lands the hit 1.6 s after that, then clears attacking. Combo 0 skips the animation
	/// and sends only a zero array.
	/// </summary>
	public virtual IEnumerator swingAttack(int combo){
		/*set swing attack status */
		findOtherPlayer();
		
		float randomX = 0f;
		float randomY = 0f;
		
		// Combo 0 still reports to the target, so getDamageByOtherPlayer sets damageByPlayer to 0,
		// sends a zero total and removes the combo text.
		if(combo == 0){

			attacking = false;
			damageArray = new int[1];
			damageArray[0] = 0;
			
			//// wait until the checking text vanished //////
			yield return new WaitForSeconds(1);
			
			// Damage is delivered only from a copy of this fighter whose view is not owned
			// locally; the target then reports its total only where its own view is owned.
			if(networkView.viewID.isMine == false){
				otherPlayerControllerScript.getDamageByOtherPlayer(damageArray);
				
			}
			
		}else if (combo == 1){

			//set damage

			damageArray = new int[combo];

			damageArray[0] = STR;

			/// last 1 seconds	
			yield return new WaitForSeconds ( 1); 
			
			attacking = true;
			animation.Play(swingAttackClip.name);
			
			yield return new WaitForSeconds(1);
			/*play bow sound*/
			Instantiate (swingSoundBox, new Vector3(0,0,0), Quaternion.identity);
			
			yield return new WaitForSeconds(1.6f);
			
			/*blade shaking memtod usinig randomnumber*/
			randomX = Random.Range (-0.2f, 0.3f);
			randomY = Random.Range (-0.1f, 0.3f);  
			
			foreach (Transform child in transform) {
				if(child.name =="Blade"){
					Vector3 bladePosition = child.localPosition;
					bladePosition.x = randomX;
					bladePosition.y = 0.4399999f + randomY ;
					bladePosition.z = 0.03999999f ;
					child.localPosition = bladePosition;
					Vector3 bladeAngles = child.localEulerAngles;
					bladeAngles.x = UnityEngine.Random.Range (350,370);
					bladeAngles.y = UnityEngine.Random.Range (-10,10);
					bladeAngles.z = UnityEngine.Random.Range (-10,10);
					child.localEulerAngles = bladeAngles;
				}
			}

			// Hit effect at the opponent's anchor, tilted -90 degrees about x.
			Instantiate (hit, new Vector3(ninjaModelHitGameObject.transform.position.x + randomX, ninjaModelHitGameObject.transform.position.y + randomY, ninjaModelHitGameObject.transform.position.z), Quaternion.Euler(-90,0,0));
			

			if(networkView.viewID.isMine == false){
				otherPlayerControllerScript.getDamageByOtherPlayer(damageArray);
			}
			

			yield return new WaitForSeconds(animationWaitingTimeConstant); 
			attacking = false;


			
		}else if(combo > 1){
			
			//set damage
			damageArray = new int[combo];
			
			for(int i = 0; i < combo; i++){
				// STR 10, comboConstant 0.5 and combo 3 give 10, 15 and 20; FloorToInt drops
				// fractions, so comboConstant 0.25 gives 10, 12 and 15.
				damageArray[i] = Mathf.FloorToInt(STR  + (STR) * comboConstant * i);
			}

			/// last 1 seconds	
			yield return new WaitForSeconds ( 1); 
			
			attacking = true;
			animation.Play(swingAttackClip.name);
			
			yield return new WaitForSeconds(1);
			/*play bow sound*/
			Instantiate (swingSoundBox, new Vector3(0,0,0), Quaternion.identity);

			yield return new WaitForSeconds(1.6f);
			
			
			
			// The whole array is delivered at once, before the effects; the loop below is only
			// visual, one hit effect every animationWaitingTimeConstant seconds.
			if(networkView.viewID.isMine == false){
				otherPlayerControllerScript.getDamageByOtherPlayer(damageArray);
			}
			
			for(int j =0 ; j< combo ; j++ ){
				yield return new WaitForSeconds(animationWaitingTimeConstant); 
				/*blade shaking memtod usinig randomnumber*/
				randomX = Random.Range (-0.2f, 0.3f);
				randomY = Random.Range (-0.1f, 0.3f);  
				
				foreach (Transform child in transform) {
					if(child.name =="Blade"){
						Vector3 bladePosition = child.localPosition;
						bladePosition.x = randomX;
						bladePosition.y = 0.4399999f + randomY ;
						bladePosition.z = 0.03999999f ;
						child.localPosition = bladePosition;
						Vector3 bladeAngles = child.localEulerAngles;
						bladeAngles.x = UnityEngine.Random.Range (350,370);
						bladeAngles.y = UnityEngine.Random.Range (-10,10);
						bladeAngles.z = UnityEngine.Random.Range (-10,10);
						child.localEulerAngles = bladeAngles;
					}
				}

				Instantiate (hit, new Vector3(ninjaModelHitGameObject.transform.position.x + randomX, ninjaModelHitGameObject.transform.position.y + randomY, ninjaModelHitGameObject.transform.position.z), Quaternion.Euler(-90,0,0));
				
			}



			yield return new WaitForSeconds(animationWaitingTimeConstant); 
			attacking = false;

		}
	}
	/// <summary>
	/// Follows the swing timing but waits 2.1 s instead of 1.6 s before the hit and leaves the
	/// blade in place; with more than one hit, attacking is cleared right after the last effect,
	/// with no extra wait.
	/// </summary>
	public virtual IEnumerator stab(int combo){
		
		/*set swing attack status */
		findOtherPlayer();
		
		float randomX = 0f;
		float randomY = 0f;
		
		if(combo == 0){
			
			attacking = false;
			damageArray = new int[1];
			damageArray[0] = 0;
			
			//// wait until the checking text vanished //////
			yield return new WaitForSeconds(1);
			
			if(networkView.viewID.isMine == false){
				otherPlayerControllerScript.getDamageByOtherPlayer(damageArray);
				
			}
			
		}else if (combo == 1){
			
			//set damage
			
			damageArray = new int[combo];
			damageArray[0] = STR;
			
			
			/// last 1 seconds	
			yield return new WaitForSeconds(1);
			
			attacking = true;
			animation.Play(stabClip.name);
			
			yield return new WaitForSeconds(1);
			/*play bow sound*/
			Instantiate (stabSoundBox, new Vector3(0,0,0), Quaternion.identity);
			
			yield return new WaitForSeconds(2.1f);
			
			/*blade shaking memtod usinig randomnumber*/
			randomX = Random.Range (-0.2f, 0.3f);
			randomY = Random.Range (-0.1f, 0.3f);  
			
			Instantiate (hit, new Vector3(ninjaModelHitGameObject.transform.position.x + randomX, ninjaModelHitGameObject.transform.position.y + randomY, ninjaModelHitGameObject.transform.position.z), Quaternion.Euler(-90,0,0));
			
			
			if(networkView.viewID.isMine == false){
				otherPlayerControllerScript.getDamageByOtherPlayer(damageArray);
			}
			
			yield return new WaitForSeconds(animationWaitingTimeConstant); 
			attacking = false;
			
			
			
		}else if(combo > 1){
			
			//set damage
			damageArray = new int[combo];
			
			for(int i = 0; i < combo; i++){
				damageArray[i] = Mathf.FloorToInt(STR  + (STR) * comboConstant * i);
			}
			
			/// last 1 seconds	
			yield return new WaitForSeconds (1); 
			
			attacking = true;
			animation.Play(stabClip.name);
			
			yield return new WaitForSeconds(1);
			/*play bow sound*/
			Instantiate (stabSoundBox, new Vector3(0,0,0), Quaternion.identity);

			yield return new WaitForSeconds(2.1f);
			
			
			
			
			if(networkView.viewID.isMine == false){
				otherPlayerControllerScript.getDamageByOtherPlayer(damageArray);
			}
			
			for(int j =0 ; j< combo ; j++ ){
				yield return new WaitForSeconds(animationWaitingTimeConstant); 
				/*blade shaking memtod usinig randomnumber*/
				randomX = Random.Range (-0.2f, 0.3f);
				randomY = Random.Range (-0.1f, 0.3f);  
				
				Instantiate (hit, new Vector3(ninjaModelHitGameObject.transform.position.x + randomX, ninjaModelHitGameObject.transform.position.y + randomY, ninjaModelHitGameObject.transform.position.z), Quaternion.Euler(-90,0,0));
				
				
			}
			
			
			
			attacking = false;
			
		}
	}

	/// <summary>
	/// Waits 1 s, then sets attacking and plays this fighter's DefenseClip; attacking stays set
	/// after this coroutine ends.
	/// </summary>
	public virtual IEnumerator counterattack(int incombo){

		/// last 1 seconds	

		yield return new WaitForSeconds ( 1); 
		
		attacking = true;
		animation.Play(DefenseClip.name);

	}
	/// <summary>
	/// Shows incombo defense effects at playerBladeMeshGameObject, which must be set when incombo
	/// is above 0, then plays the counterattack clip and deals damage built like a swing combo.
	/// With incombo 0 neither branch matches, so only the zero-length waits run.
	/// </summary>
	public virtual IEnumerator runCounterattack(int incombo){
		
		findOtherPlayer();

		for(int i = 0 ; i< incombo ; i++){
			yield return new WaitForSeconds (animationWaitingTimeConstant) ; 
			Instantiate (DefenseTexture, playerBladeMeshGameObject.transform.position, Quaternion.identity);
		}
		// The pause grows with the combo: 3 hits wait 0.03 s.
		yield return new WaitForSeconds (incombo * 0.01f); 

		if(incombo == 1){
			damageArray = new int[incombo];
			damageArray[0] = STR;
			
			animation.Play(counterattackClip.name);

			yield return new WaitForSeconds (1); 

			Instantiate(swingSoundBox, new Vector3(0,0,0), Quaternion.identity);

			yield return new WaitForSeconds (1.6f); 

			// The counter hit spawns at the opponent's anchor, turned a random integer of 0 to 358
			// degrees about z.
			Instantiate (hit, ninjaModelHitGameObject.transform.position, Quaternion.Euler(0,0,UnityEngine.Random.Range (0,359) ));

			if(networkView.viewID.isMine == false){
				otherPlayerControllerScript.getDamageByOtherPlayer(damageArray);
			}

			attacking = false;
			
		}else if(incombo >=  1){

			// Reached only for incombo above 1, since the branch above takes 1.
			damageArray = new int[incombo];
			
			for(int i = 0 ; i < incombo ; i++){
				damageArray[i] = Mathf.FloorToInt(STR  + (STR) * comboConstant * i);
			}
			
			animation.Play(counterattackClip.name);
			
			yield return new WaitForSeconds (1); 
			
			Instantiate(swingSoundBox, new Vector3(0,0,0), Quaternion.identity);
			
			yield return new WaitForSeconds (1.6f); 
	
			if(networkView.viewID.isMine == false){
				otherPlayerControllerScript.getDamageByOtherPlayer(damageArray);
			}

			for(int j =0 ; j< incombo ; j++ ){
				yield return new WaitForSeconds(animationWaitingTimeConstant); 

				Instantiate (hit, ninjaModelHitGameObject.transform.position, Quaternion.Euler(0,0,UnityEngine.Random.Range (0,359) ));
				
				
			}
			attacking = false;
		}
	}

	
	/// <summary>
	/// Applies an incoming damage array to this fighter. Each element is one hit: it may miss on
	/// AGI; otherwise DEX is taken off, VIT drops, the HP bar moves and a hit text floats up. When
	/// this view is owned locally, the summed damage goes to the peer, and the "comboText" object
	/// is removed.
	/// </summary>
	public virtual void getDamageByOtherPlayer(int[] inDamageArray){
		
		int totalDamage = 0;
		
		// Looks up the HP bar and hit anchor among the children on every call; both must exist, or
		// the lookups below throw.
		foreach(Transform child in gameObject.transform){
			if(child.name == "playerHPBar"){
				thisPlayerHPBarGameObject = child.gameObject;
			}
			
			if(child.name == "playerHitGameObject"){
				thisHitGameObject = child.gameObject;
			}
			
		}
		
		VSHPController thisHPControllerScript = (VSHPController)thisPlayerHPBarGameObject.GetComponent (typeof(VSHPController));
		
		// A first element of 0 is the combo-0 marker: no rolls and no hit texts, and the total
		// sent stays 0.
		if(inDamageArray[0] == 0 ){
			
			damageByPlayer = 0;
			
		}else{
			
			GameObject[] hitTextArray = new GameObject[inDamageArray.Length];
			
			for(int i = 0 ; i < inDamageArray.Length ; i++){

				// Random.Range(1, 11) returns 1 to 10, so a hit misses when AGI / 13 * roll >=
				// 240. AGI below 312 never misses; AGI 520 gives 40 per roll and misses on rolls 6
				// to 10, half the time.
				if(AGI / 13f * (Random.Range (1,11)) >= 240){
					
					/*if miss*/
					hitTextArray[i] = (GameObject)Instantiate(hitTextTransform, new Vector3(thisHitGameObject.transform.position.x + 0.8f, thisHitGameObject.transform.position.y, thisHitGameObject.transform.position.z), Quaternion.identity);
					// printDamage(-1) shows the miss; missed hits add nothing to totalDamage.
					StartCoroutine(((VSHitText)hitTextArray[i].GetComponent(typeof(VSHitText))).printDamage(-1));

				}else{
				
				// Damage above DEX has DEX taken off: raw 15 against DEX 6 deals 9. Damage at or
				// below DEX still deals 1, and that branch can take VIT below 0 until Update
				// clamps it.
				if(inDamageArray[i] > DEX){
					
					// VIT stops at 0 here, but damageByPlayer still records the full reduced value
					// for the HP bar and total.
					if(VIT - (inDamageArray[i] - DEX) <= 0 ){
						VIT = 0;
					}else{
						VIT = VIT - (inDamageArray[i] - DEX );
					}
					damageByPlayer = inDamageArray[i] - DEX ;
				}else{
					VIT = VIT -1;
					damageByPlayer = 1;
					
				}
				
				totalDamage =  totalDamage + damageByPlayer;
				
				thisHPControllerScript.setDamage(damageByPlayer);
				hitTextArray[i] = (GameObject)Instantiate(hitTextTransform, new Vector3(thisHitGameObject.transform.position.x + 0.8f, thisHitGameObject.transform.position.y, thisHitGameObject.transform.position.z), Quaternion.identity);
				StartCoroutine(((VSHitText)hitTextArray[i].GetComponent(typeof(VSHitText))).printDamage(damageByPlayer));
			}
		}
	}
		
		// Only the owner of this fighter's view reports the total, so each peer applies it once
		// through the matching TotalDamage RPC.
		if(networkView.viewID.isMine == true && gameObject.name == "Player1" ){
			networkView.RPC ("sendPlayer1TotalDamage", RPCMode.OthersBuffered , totalDamage);
		}else if(networkView.viewID.isMine == true && gameObject.name == "Player2" ){
			networkView.RPC ("sendPlayer2TotalDamage", RPCMode.OthersBuffered, totalDamage);
		}
		
		// Removes the object named "comboText" once the hits are applied.
		Destroy(GameObject.Find("comboText"));

	}
	
	
	
	/// <summary>
	/// Peer side of Player1's damage report: subtracts the total from Player1's VIT without
	/// clamping and moves Player1's HP bar. After 2 s it runs checkGameOver if this controller's
	/// failure flag is set, then asks the other side to check as well.
	/// </summary>
	[RPC]
	public virtual IEnumerator sendPlayer1TotalDamage(int inDamage){
		
		foreach(Transform child in player1Object.transform){
			if(child.name == "playerHPBar"){
				otherPlayerHPBarObject = child.gameObject;
			}
		}
		
		((VSplayerController)player1Object.GetComponent(typeof(VSplayerController))).VIT = ((VSplayerController)player1Object.GetComponent(typeof(VSplayerController))).VIT - inDamage;
		
		
		VSHPController HPControllerScript = (VSHPController)otherPlayerHPBarObject.GetComponent(typeof(VSHPController));
		HPControllerScript.setDamage(inDamage);


		
		yield return new WaitForSeconds(2);
		
		if(is1of2Fail == true){
			checkGameOver();
		}
		
		// The peer copy runs checkGameOver through sendCheckGameOver, so both machines evaluate
		// the result.
		networkView.RPC ("sendCheckGameOver", RPCMode.OthersBuffered, " ");
	}
	
	/// <summary>
	/// Player2 mirror of sendPlayer1TotalDamage.
	/// </summary>
	[RPC]
	public virtual IEnumerator sendPlayer2TotalDamage(int inDamage){
		
		foreach(Transform child in player2Object.transform){
			if(child.name == "playerHPBar"){
				otherPlayerHPBarObject = child.gameObject;
			}
		}
		
		((VSplayerController)player2Object.GetComponent(typeof(VSplayerController))).VIT = ((VSplayerController)player2Object.GetComponent(typeof(VSplayerController))).VIT - inDamage;
		
		VSHPController HPControllerScript = (VSHPController)otherPlayerHPBarObject.GetComponent(typeof(VSHPController));
		HPControllerScript.setDamage(inDamage);


		yield return new WaitForSeconds(2);
		
		if(is1of2Fail == true){
			checkGameOver();
		}

		networkView.RPC ("sendCheckGameOver", RPCMode.OthersBuffered, " ");
	}
	/// <summary>
	/// Decides the round on this fighter's VIT. At 0 or below, only on the machine owning this
	/// view, it shows the lose screen and tells the peer, whose copy shows the win screen.
	/// Otherwise it calls creatPlayerModeTexture and clears is1of2Fail on both fighters.
	/// </summary>
	public virtual void checkGameOver(){
		
		VSGameLogic gameLogicScript = (VSGameLogic)gameLogicGameObject.GetComponent(typeof(VSGameLogic));
		
		if(VIT <= 0){
			VIT = 0;
			
			// Copies whose view is not owned here never declare a loss; the owner's RPC reaches
			// them instead.
			if(networkView.viewID.isMine == true){
				
				if(gameObject.name == "Player1"){
					gameLogicScript.setGameOver(true);
					gameLogicScript.loseGame ();
					gameLogicScript.createdLoseGame= true;
					gameLogicScript.destroyLogo ();
					networkView.RPC ("sendPlayer1LoseGame", RPCMode.OthersBuffered, "");
				}else if(gameObject.name == "Player2"){
					gameLogicScript.setGameOver(true);
					gameLogicScript.loseGame ();
					gameLogicScript.createdLoseGame= true;
					gameLogicScript.destroyLogo ();
					networkView.RPC ("sendPlayer2LoseGame", RPCMode.OthersBuffered, "");
				}
				
			}

			
		}else{
			
			gameLogicScript.creatPlayerModeTexture();
			((VSplayerController)player1Object.GetComponent(typeof(VSplayerController))).is1of2Fail = false;
			((VSplayerController)player2Object.GetComponent(typeof(VSplayerController))).is1of2Fail = false;
		}
		
		
	}
	
	/// <summary>
	/// Plays a failed attack by this fighter. With isCounterAttack, the opponent starts
	/// runCounterattack while this fighter shows inCombo defense effects on its own blade.
	/// Otherwise, after inCombo * 0.5 s, mode 0 shows a defense effect on the opponent and starts
	/// its counterattack, and any other mode spawns flashGameObject.
	/// </summary>
	public virtual IEnumerator attackUnsuccessful(int inAttackMode, int inCombo ,bool isCounterAttack){
		
		findOtherPlayer();

		// Set before any wait; the TotalDamage RPCs run checkGameOver only on a controller where
		// this flag is set.
		is1of2Fail = true;
		
		if(isCounterAttack){
			otherPlayerControllerScript.StartCoroutine(otherPlayerControllerScript.runCounterattack(inCombo));

			// The defense effects need this fighter's "playerBladeMeshGameObject" child; without
			// it, the loop below throws when inCombo is above 0.
			foreach(Transform child in transform){
				if(child.name == "playerBladeMeshGameObject"){
					playerBladeMeshGameObject = child.gameObject;
				}
			}

			for(int i = 0 ; i< inCombo ; i++){
				yield return new WaitForSeconds(animationWaitingTimeConstant);


				Instantiate(DefenseTexture, playerBladeMeshGameObject.transform.position, Quaternion.identity);

			}

			yield return new WaitForSeconds(inCombo * 0.01f);
			



		}else{
			
			
			// The delay grows with the combo: 4 hits wait 2 seconds.
			yield return new WaitForSeconds(inCombo * 0.5f);
			
			if(inAttackMode == 0){
				
				
				

				
				Instantiate (DefenseTexture, ninjaModelHitGameObject.transform.position, Quaternion.identity);

				
				yield return new WaitForSeconds(0.3f);
				
				AnimationClip otherCounterattackClip = otherPlayerControllerScript.counterattackClip;
				otherPlayerControllerScript.counterattackClip = DefenseClip;
				otherPlayerControllerScript.StartCoroutine(otherPlayerControllerScript.counterattack(1));
				// The defense clip stands in for this answer only: the other player's own counterattack
				// clip comes back for its later counters.
				otherPlayerControllerScript.counterattackClip = otherCounterattackClip;
				
			}else{
				
				// Instantiate with no position places the copy where the flashGameObject original
				// sits.
				Instantiate(flashGameObject);
				
				yield return new WaitForSeconds(1);
			}

		}

	}
	/// <summary>
	/// Runs when the peer asks, from the TotalDamage RPCs, for this copy to evaluate the round.
	/// </summary>
	[RPC]
	public virtual void sendCheckGameOver(string inString){
		checkGameOver();
	}
}
