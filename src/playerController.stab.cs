/*
 * Plays the stab for a given number of landed hits and passes the damage to the enemy's getDamage.
 * Zero sends a single zero entry after one second, one sends STR, and more sends a rising list.
 * attacking is set while the animation plays and cleared at the end.
 */
using UnityEngine;
using System.Collections;

public partial class playerController:MonoBehaviour{
	public IEnumerator stab(int combo){
		enemyController enemyControllerScript = (enemyController)enemyGameObject.GetComponent(typeof(enemyController));
		float randomX,randomY;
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
			animation.Play(stabClip.name);
			yield return new WaitForSeconds(1.0f);
			Instantiate(stabSoundBox,new Vector3(0,0,0),Quaternion.identity);
			yield return new WaitForSeconds(2.1f);
			randomX = Random.Range(-0.2f,0.3f);
			randomY = Random.Range(-0.1f,0.3f);
			// The effect is offset by a random amount around the enemy hit point: -0.2 to 0.3 on x
			// and -0.1 to 0.3 on y.
			Instantiate(hit,new Vector3(ninjaModelHitGameObject.transform.position.x+randomX,ninjaModelHitGameObject.transform.position.y+randomY,ninjaModelHitGameObject.transform.position.z),Quaternion.Euler(-90,0,0));
			StartCoroutine(enemyControllerScript.getDamage(damageArray));
			yield return new WaitForSeconds(animationWaitingTimeConstant);
			attacking=false;
		}
		else if(combo>1){//連擊
			damageArray=new int[combo];
			// With STR 20, comboConstant 0.5 and combo 3, the hits are 20, 30 and 40.
			for(int aack=0;aack<combo;aack++)
				damageArray[aack]=Mathf.FloorToInt(STR+(STR*comboConstant*aack));
			
			yield return new WaitForSeconds(1.0f);
			attacking=true;
			animation.Play(stabClip.name);
			yield return new WaitForSeconds(1.0f);
			Instantiate(stabSoundBox,new Vector3(0,0,0),Quaternion.identity);
			yield return new WaitForSeconds(2.1f);
			// Sent once with all entries; the loop then spawns one offset hit effect per entry at
			// the animationWaitingTimeConstant interval.
			StartCoroutine(enemyControllerScript.getDamage(damageArray));//被攻擊者
			
			for(int i=0;i<combo;i++){
				yield return new WaitForSeconds(animationWaitingTimeConstant);
				randomX = Random.Range(-0.2f,0.3f);
				randomY = Random.Range(-0.1f,0.3f);
				Instantiate(hit,new Vector3(ninjaModelHitGameObject.transform.position.x+randomX,ninjaModelHitGameObject.transform.position.y+randomY,ninjaModelHitGameObject.transform.position.z),Quaternion.Euler(-90,0,0));
			}
			attacking=false;
		}
	}
}
