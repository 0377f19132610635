/*
 * Plays the swing for a given number of landed hits and sends the damage to the enemy's getDamage.
 * Zero sends one zero entry, one sends STR, and more send floor(STR + STR*comboConstant*i) for
 * each hit i. Hit effects appear at the enemy hit point with a random roll.
 */
using UnityEngine;
using System.Collections;

public partial class playerController:MonoBehaviour{
	public IEnumerator swingAttack(int combo){//揮刀攻擊
		enemyController enemyControllerScript = (enemyController)enemyGameObject.GetComponent(typeof(enemyController));
		
		// A miss still calls the enemy's getDamage, with a single zero entry.
		if(combo==0){//combo=0 沒打中
			attacking=false;
		
			damageArray=new int[1];
			damageArray[0]=0;
			
			yield return new WaitForSeconds(1.0f);
			StartCoroutine(enemyControllerScript.getDamage(damageArray));
		}
		else if(combo==1){//combo=1 打中一刀
			damageArray=new int[combo];
			damageArray[0]=STR;
			yield return new WaitForSeconds(1.0f);
			attacking=true;
			animation.Play(swingAttackClip.name);
			yield return new WaitForSeconds(1.0f);
			Instantiate(swingSoundBox,new Vector3(0,0,0),Quaternion.identity);
			yield return new WaitForSeconds(2.1f);
			Instantiate(hit,new Vector3(ninjaModelHitGameObject.transform.position.x,ninjaModelHitGameObject.transform.position.y,ninjaModelHitGameObject.transform.position.z),Quaternion.Euler(0,0,Random.Range(0,359)));
			StartCoroutine(enemyControllerScript.getDamage(damageArray));
			// Unlike stab, attacking is cleared right after the damage is sent, with no extra
			// wait.
			attacking=false;
		}
		else if(combo>1){//連擊
			damageArray=new int[combo];
			for(int aack=0;aack<combo;aack++)
				damageArray[aack]=Mathf.FloorToInt(STR+(STR*comboConstant*aack));
			
			yield return new WaitForSeconds(1.0f);
			attacking=true;
			animation.Play(swingAttackClip.name);
			yield return new WaitForSeconds(1.0f);
			Instantiate(swingSoundBox,new Vector3(0,0,0),Quaternion.identity);
			
			// For combos the damage goes out one second after the animation starts, without the
			// 2.1-second wait used for a single hit.
			StartCoroutine(enemyControllerScript.getDamage(damageArray));//被攻擊者
			
			for(int i=0;i<combo;i++){
				yield return new WaitForSeconds(animationWaitingTimeConstant);
				Instantiate(hit,new Vector3(ninjaModelHitGameObject.transform.position.x,ninjaModelHitGameObject.transform.position.y,ninjaModelHitGameObject.transform.position.z),Quaternion.Euler(0,0,Random.Range(0,359)));
			}
			attacking=false;
		}
	}
}
