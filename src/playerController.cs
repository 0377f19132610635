/*
 * Holds the scene references, animation clips and combat values shared by the methods of
 * playerController.
 */
using UnityEngine;

[System.Serializable]
public partial class playerController:MonoBehaviour{
	public GameObject swingSoundBox;
	public GameObject stabSoundBox;
	public GameObject enemyGameObject;
	public GameObject ninjaModelHitGameObject;
	public GameObject gameLogicGameObject;
	public GameObject playerHitGameObject;
	public GameObject playerHPBarGameObject;
	public GameObject enemyBladeMeshGameObject;
	public GameObject playerBladeMeshGameObject;
	public GameObject bodyMeshGameObject;
	public GameObject bladeMeshGameObject;
	public GameObject flashGameObject;
	public AnimationClip swingAttackClip;
	public AnimationClip stabClip;
	public AnimationClip DefenseClip;
	public AnimationClip counterattackClip;
	public AnimationClip runClip;
	public AnimationClip idleClip;
	public bool swingMove=false;
	public Transform DefenseTexture;
	private int level;					
	private int currentExp;
	private int maxExp;
	private int VITLv;
	private int DEXLv;
	private int STRLv;
	private int AGILv;
	public int totalVIT;
	/// <summary>
	/// VIT is lowered by getDamage and tested by checkGameOver, while totalVIT keeps the value
	/// Awake computed before any damage.
	/// </summary>
	public int VIT;
	public int DEX;
	public int AGI;
	public int STR;						
	/// <summary>
	/// Growth factor for combo hits: hit i deals floor(STR + STR*comboConstant*i), so 0 makes every
	/// hit equal STR.
	/// </summary>
	public float comboConstant=0;
	public bool destroyEnemy=false;							
	public int attackdamage;
	/// <summary>
	/// Seconds waited between consecutive hits when damage text and hit effects are shown.
	/// </summary>
	public float animationWaitingTimeConstant=6;
	public bool attacking=false;
	public Transform hit;
	public GameObject hitTextTransform;
	public bool move=false;
	public float speed=0.2f;
	public int damageByEnemy=0;
	/// <summary>
	/// Reused by stab, swingAttack and runCounterattack for the damage list sent to the enemy.
	/// </summary>
	public int[] damageArray;	
}
