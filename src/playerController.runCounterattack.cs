/*
 * Plays a counterattack: it spawns one DefenseTexture at the blade per combo count, builds the
 * damage list from STR and comboConstant, and plays the counterattack animation and sound. It then
 * passes the list to the enemy's getCounterattackDamage and clears attacking.
 */
using UnityEngine;
using System.Collections;

public partial class playerController:MonoBehaviour{
	public IEnumerator runCounterattack(int incombo){
		Debug.Log(incombo);
		enemyController enemyControllerScript = (enemyController)enemyGameObject.GetComponent(typeof(enemyController));
		
		for(int i=0;i<incombo;i++){
			yield return new WaitForSeconds(animationWaitingTimeConstant);
			Instantiate(DefenseTexture,playerBladeMeshGameObject.transform.position,Quaternion.identity);
		}
		yield return new WaitForSeconds(incombo*0.01f);
		if(incombo==1){//combo=1 打中一刀
			damageArray=new int[incombo];
			damageArray[0]=STR;
			
			animation.Play(counterattackClip.name);
			yield return new WaitForSeconds(1.0f);
			Instantiate(swingSoundBox,new Vector3(0,0,0),Quaternion.identity);
			yield return new WaitForSeconds(1.6f);
			Instantiate(hit,new Vector3(ninjaModelHitGameObject.transform.position.x,ninjaModelHitGameObject.transform.position.y,ninjaModelHitGameObject.transform.position.z),Quaternion.Euler(0,0,Random.Range(0,359)));
			StartCoroutine(enemyControllerScript.getCounterattackDamage(damageArray));
			attacking=false;
		}
		else if(incombo>=1){//連擊
			damageArray=new int[incombo];
			for(int aack=0;aack<incombo;aack++)
				damageArray[aack]=Mathf.FloorToInt(STR+(STR*comboConstant*aack));
			
			animation.Play(counterattackClip.name);
			yield return new WaitForSeconds(1.0f);
			Instantiate(swingSoundBox,new Vector3(0,0,0),Quaternion.identity);
			yield return new WaitForSeconds(1.6f);
			// The enemy receives the whole list at once, while the loop below spawns one hit
			// effect per entry, animationWaitingTimeConstant apart.
			StartCoroutine(enemyControllerScript.getCounterattackDamage(damageArray));//被攻擊者
		
			for(int i=0;i<incombo;i++){
				yield return new WaitForSeconds(animationWaitingTimeConstant);
				Instantiate(hit,new Vector3(ninjaModelHitGameObject.transform.position.x,ninjaModelHitGameObject.transform.position.y,ninjaModelHitGameObject.transform.position.z),Quaternion.Euler(0,0,Random.Range(0,359)));
			}
			attacking=false;
		}
	}
}
