using UnityEngine;
using System.Collections;

public partial class playerController:MonoBehaviour{
	/// <summary>
	/// Failed attack: defend, then pull back toward a point in front of the enemy, nearer for
	/// higher combo (0.1 per hit along z), then hand the enemy its turn with a zero-damage list.
	/// </summary>
	public IEnumerator attackUnsuccessful(int inAttackMode,int inCombo){
		animation.Play(DefenseClip.name);
		yield return new WaitForSeconds(1.0f);
		Vector3 enemyPosition = new Vector3(enemyGameObject.transform.position.x,enemyGameObject.transform.position.y,enemyGameObject.transform.position.z-(inCombo*0.1f));
		float time=0.8f;
		
		// Mode 1 and combo values outside 0 to 3 keep the default 0.8 factor.
		if(inAttackMode!=1){
			switch(inCombo){
			case 0:
				time=1.2f;
				break;
			case 1:
				time=1.2f;
				break;
			case 2:
				time=1.2f;
				break;
			case 3:
				time=0.9f;
				break;
			}
		}
		//返回點
		transform.position = Vector3.Lerp(transform.position,enemyPosition, time);
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(((enemyController)enemyGameObject.GetComponent(typeof(enemyController))).getDamage(new int[]{0}));
	}
}
