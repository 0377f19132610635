/*
 * Draws three screen-scaled attack buttons (swing, stab, counterattack) and turns one click into a
 * round's choices. A click plays a sound box, writes the player's mode (0 swing, 1 stab, 2
 * counter) to the gameLogic component, calls setReady(true), rolls the enemy's mode and destroys
 * this menu. Start must run first, since it looks up the GameLogic and enemy-tagged objects the
 * click handlers read.
 */
using UnityEngine;

public class BattleModeSelect : MonoBehaviour {

	public GameObject selectSoundBox;
	public GameObject gameLogicGameObject;
	public GameObject backBtnGameObject;
	public GameObject enemyObject;
	
	public GUISkin CounterattackSkin;
	public GUISkin StabSkin;
	public GUISkin SwingAttackSkin;
	
	public float CounterattackX;
	public float CounterattackY;
	public float CounterattackWidth;
	public float CounterattackHeight;

	public float StabX;
	public float StabY;
	public float StabWidth;
	public float StabHeight;

	public float SwingAttackX;
	public float SwingAttackY;
	public float SwingAttackWidth;
	public float SwingAttackHeight;
	
	/// <summary>
	/// Pixel rectangles built from the fraction fields above: CounterattackX = 0.1 on a
	/// 1920-pixel-wide screen puts that button at x = 192.
	/// </summary>
	public Rect CounterattackRect;
	public Rect StabRect;
	public Rect SwingAttackRect;
	
	public int enemyAttackMode;

	public virtual void Start () {
		gameLogicGameObject=GameObject.Find("GameLogic");
		backBtnGameObject=GameObject.Find("backBtn");
		enemyObject=GameObject.FindWithTag("enemy");
	    CounterattackRect=new Rect(Screen.width * CounterattackX, Screen.height * CounterattackY, 
		Screen.width * CounterattackWidth, Screen.height * CounterattackHeight);
        StabRect=new Rect(Screen.width * StabX, Screen.height * StabY, Screen.width * StabWidth, Screen.height * StabHeight);
        SwingAttackRect=new Rect(Screen.width * SwingAttackX, Screen.height * SwingAttackY, 
	    Screen.width * SwingAttackWidth, Screen.height * SwingAttackHeight);

	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// Rebuilt every frame so the buttons follow a change in screen size or in the fraction
		// fields.
		CounterattackRect=new Rect(Screen.width * CounterattackX, Screen.height * CounterattackY, 
		Screen.width * CounterattackWidth, Screen.height * CounterattackHeight);
        StabRect=new Rect(Screen.width * StabX, Screen.height * StabY, Screen.width * StabWidth, Screen.height * StabHeight);
        SwingAttackRect=new Rect(Screen.width * SwingAttackX, Screen.height * SwingAttackY,
	    Screen.width * SwingAttackWidth, Screen.height * SwingAttackHeight);
	}
	
	public virtual void OnGUI () {
	
		// Each button sets its own skin before drawing, because GUI.skin stays in effect for
		// everything drawn after it in the pass.
		GUI.skin=SwingAttackSkin;
		if(GUI.Button(SwingAttackRect, ""))
		{
			Instantiate(selectSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			//攻擊方式為"掃擊"
			var logic=(gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
			logic.playerAttackMode=0;//0表示掃擊
			
			logic.setReady(true);
			
			RandomEnemyAttackMode();
			
			destroyGameObject();
		}
		
		GUI.skin=StabSkin;
		if(GUI.Button(StabRect, ""))
		{
			Instantiate(selectSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			//攻擊方式為"刺擊"
			var logic=(gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
			logic.playerAttackMode=1;//1表示刺擊
			
			logic.setReady(true);
			
			RandomEnemyAttackMode();
			destroyGameObject();
		}

		GUI.skin=CounterattackSkin;
		if(GUI.Button(CounterattackRect, ""))
		{
			Instantiate(selectSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
			//攻擊方式為"反擊"
			var logic=(gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
			logic.playerAttackMode=2;//2表示反擊
			logic.setReady(true);
			
			RandomEnemyAttackMode();
			
			// Only the counterattack choice resets nextNum, and it does so after the enemy mode
			// has been rolled.
			logic.nextNum=-1;
			
			
			destroyGameObject();
		}
		
		
	}



	public virtual void destroyGameObject () {
	
		Destroy(gameObject);
		
	}
	
	
	/// <summary>
	/// Rolls the enemy's mode from its strength flags. With one or two flags set, the enemy picks
	/// one of its strong modes 80% of the time and one of the others 20%; with all three set, the
	/// pick is uniform over 0, 1 and 2. With none set, no branch matches and enemyAttackMode keeps
	/// its previous value.
	/// </summary>
	public virtual void RandomEnemyAttackMode () {
		
		
		
		var enemyScript=(enemyController)enemyObject.GetComponent(typeof(enemyController));
		
		var strengthSwingAttack=enemyScript.strengthSwingAttack;
		var strengthStab=enemyScript.strengthStab;
		var strengthCounterAttack=enemyScript.strengthCounterAttack;
		
		int tempRandom;
		// Random.Range with ints excludes the upper bound, so this yields 1 to 10 and tempRandom
		// <= 2 is a 2-in-10 chance.
		tempRandom=Random.Range(1,10+1);//隨機產生1-10的整數
		
		if(strengthSwingAttack&&strengthStab==false&&strengthCounterAttack==false)
		{
			if(tempRandom<=2)//1,2下的反技率
				enemyAttackMode=Random.Range(1,3);//反技除了反擊剩下1,2
			else
				enemyAttackMode=0;//剩下的是斬技
		}
		else if(strengthSwingAttack==false&&strengthStab&&strengthCounterAttack==false)
		{
			if(tempRandom<=2)
			{
				// Rerolls until the result is not 1, leaving 0 or 2 with equal odds.
				enemyAttackMode=Random.Range(0,3);//0,2
				while(enemyAttackMode==1)
				{
					enemyAttackMode=Random.Range(0,3);//不能等於1
				}		
			}
			else
				enemyAttackMode=1;			
		}
		else if(strengthSwingAttack==false&&strengthStab==false&&strengthCounterAttack)
		{
			if(tempRandom<=2)
				enemyAttackMode=Random.Range(0,2);//0,1
			else
				enemyAttackMode=2;			
		}
		else if(strengthSwingAttack&&strengthStab&&strengthCounterAttack==false)
		{
			if(tempRandom<=2)
				enemyAttackMode=2;			
			else
				enemyAttackMode=Random.Range(0,2);//0,1
		}
		else if(strengthSwingAttack&&strengthStab==false&&strengthCounterAttack)
		{
			if(tempRandom<=2)
				enemyAttackMode=1;
			else
			{
				enemyAttackMode=Random.Range(0,3);
				while(enemyAttackMode==1)
				{
					enemyAttackMode=Random.Range(0,3);
				}
			}
		}
		else if(strengthSwingAttack==false&&strengthStab&&strengthCounterAttack)
		{
			if(tempRandom<=2)
				enemyAttackMode=0;
			else
				enemyAttackMode=Random.Range(1,3);//1,2
		}
		else if(strengthSwingAttack&&strengthStab&&strengthCounterAttack)
		{
			enemyAttackMode=Random.Range(0,3);			
		}
		
		var gameLogicScript=(gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
		gameLogicScript.enemyAttackMode=enemyAttackMode;//輸入給GameLogic的enemyAttackMode
	}	
}
