/*
 * An attack-choice menu with three skinned GUI buttons: swing (mode 0), stab (mode 1) and
 * counterattack (mode 2). Start works out the button rectangles from screen fractions and spawns a
 * selection timer. When a button is clicked, the server sets Player1's mode and a client sets
 * Player2's mode; the menu and timer are then destroyed. If the timer runs out first,
 * VSSetSelectionTimer sets mode 3 and removes this menu by its clone name.
 */
using UnityEngine;

[System.Serializable]
public class VSSelectMode : MonoBehaviour {

	/// <summary>
	/// The prefab. selectionTimerObject holds the live instance that spawns from it.
	/// </summary>
	public GameObject selectionTimer ;
	public GameObject selectionTimerObject ;
	public GameObject player1GameObject ;
	public GameObject player2GameObject ;
	public GameObject backBtnGameObject ;
	public GameObject gameLogicGameObject ;

	public GUISkin CounterattackSkin;  // 反擊按鈕的皮膚
	public GUISkin StabSkin;  // 刺擊按鈕的皮膚
	public GUISkin SwingAttackSkin;   // 揮砍按鈕的皮膚

	// counterattack button
	public float CounterattackX ; // Screen.width * CounterattackX 
	public float CounterattackY ; // Screen.height * CounterattackY 
	public float CounterattackWidth ; // Screen.width * CounterattackWidth 
	public float CounterattackHeight ; // Screen.height * CounterattackHeight  

	// stab button
	public float StabX ; // Screen.width * StabX 
	public float StabY ; // Screen.height * StabY 
	public float StabWidth ; // Screen.width * StabWidth 
	public float StabHeight ; // Screen.height * StabHeight  

	// swing attack button
	public float SwingAttackX ; // Screen.width * SwingAttackX 
	public float SwingAttackY ; // Screen.height * SwingAttackY 
	public float SwingAttackWidth ; // Screen.width * SwingAttackWidth 
	public float SwingAttackHeight ; // Screen.height * SwingAttackHeight

	/// <summary>
	/// GUI rectangles in pixels, measured from the top-left. On an 800×600 screen, StabX 0.4 gives
	/// x = 320.
	/// </summary>
	public Rect CounterattackRect ;
	public Rect StabRect ;
	public Rect SwingAttackRect ;

	public int enemyAttackMode ;

	// Use this for initialization
	public virtual void  Start () {
		backBtnGameObject = GameObject.Find("backBtn") ;
		gameLogicGameObject = GameObject.Find("GameLogic") ;
		CounterattackRect = new Rect( Screen.width * CounterattackX ,Screen.height * CounterattackY, Screen.width * CounterattackWidth , Screen.height * CounterattackHeight );
		StabRect = new Rect( Screen.width * StabX ,Screen.height * StabY, Screen.width * StabWidth , Screen.height * StabHeight );
		SwingAttackRect = new Rect( Screen.width * SwingAttackX ,Screen.height * SwingAttackY, Screen.width * SwingAttackWidth , Screen.height * SwingAttackHeight );

		// The instance is kept so that a button click can close the timer before it times out.
		selectionTimerObject = (GameObject)Instantiate(selectionTimer, new Vector3(0,0,0), Quaternion.identity);	//開啟抉擇計時器
	}

	// Update is called once per frame
	public virtual void  Update () {
		// Rebuilt every frame, so the buttons follow changes in screen size.
		CounterattackRect = new Rect( Screen.width * CounterattackX ,Screen.height * CounterattackY, Screen.width * CounterattackWidth , Screen.height * CounterattackHeight );
		StabRect = new Rect( Screen.width * StabX ,Screen.height * StabY, Screen.width * StabWidth , Screen.height * StabHeight );
		SwingAttackRect = new Rect( Screen.width * SwingAttackX ,Screen.height * SwingAttackY, Screen.width * SwingAttackWidth , Screen.height * SwingAttackHeight );
	}

	public virtual void OnGUI(){
		// Looked up again on every OnGUI call, because the players may spawn after this menu.
		player1GameObject = GameObject.Find("Player1") ;
		player2GameObject = GameObject.Find("Player2") ;

		// The skin is switched before each button, so each button draws with its own look.
		GUI.skin = SwingAttackSkin;
		if(GUI.Button(SwingAttackRect,"")){								// click 揮砍
			// When the game is running as neither server nor client, a click does nothing.
			if(Network.isServer){
				VSplayerController tmpScript = (VSplayerController)player1GameObject.GetComponent(typeof(VSplayerController)) ;
				tmpScript.setPlayer1AttackMode(0) ;
				// Destroy is deferred to the end of the frame, so the timer is still destroyed on
				// the next line.
				destroyGameObject() ;
				Destroy(selectionTimerObject);						//關閉抉擇計時器
			}else if(Network.isClient){
				VSplayerController tmpScript = (VSplayerController)player2GameObject.GetComponent(typeof(VSplayerController)) ;
				tmpScript.setPlayer2AttackMode(0) ;
				destroyGameObject() ;
				Destroy(selectionTimerObject);						//關閉抉擇計時器
			}
		}
		GUI.skin = StabSkin;
		if(GUI.Button(StabRect,"")){									// click 刺擊
			if(Network.isServer){
				VSplayerController tmpScript = (VSplayerController)player1GameObject.GetComponent(typeof(VSplayerController)) ;
				// Mode 1 is stab.
				tmpScript.setPlayer1AttackMode(1) ;
				destroyGameObject() ;
				Destroy(selectionTimerObject);						//關閉抉擇計時器
			}else if(Network.isClient){
				VSplayerController tmpScript = (VSplayerController)player2GameObject.GetComponent(typeof(VSplayerController)) ;
				tmpScript.setPlayer2AttackMode(1) ;
				destroyGameObject() ;
				Destroy(selectionTimerObject);						//關閉抉擇計時器
			}
		}
		GUI.skin = CounterattackSkin;
		if(GUI.Button(CounterattackRect,"")){							// click 反擊
			if(Network.isServer){
				VSplayerController tmpScript = (VSplayerController)player1GameObject.GetComponent(typeof(VSplayerController)) ;
				// Mode 2 is counterattack.
				tmpScript.setPlayer1AttackMode(2) ;
				destroyGameObject() ;
				Destroy(selectionTimerObject);						//關閉抉擇計時器
			}else if(Network.isClient){
				VSplayerController tmpScript = (VSplayerController)player2GameObject.GetComponent(typeof(VSplayerController)) ;
				tmpScript.setPlayer2AttackMode(2) ;
				destroyGameObject() ;
				Destroy(selectionTimerObject);						//關閉抉擇計時器
			}
		}
	}

	public virtual void destroyGameObject(){
		Destroy ( this.gameObject ) ;
	}
}
