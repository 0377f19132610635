/*
 * Applies a list of enemy hits to the player one at a time, rolling a dodge for each, lowering
 * VIT, updating the HP bar and spawning hit effects and damage text. After a two-second pause it
 * calls checkGameOver. A first entry of -1 skips every hit and goes straight to that check.
 */
using UnityEngine;
using System.Collections;

public partial class playerController:MonoBehaviour{
	public IEnumerator getDamage(int[] inDamageArray){
		
		gameLogic gameLogicScript = (gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
		GameObject[] hitTextGameObject=new GameObject[inDamageArray.Length];
		hitText hitTextScript=null;
		float randomX,randomY;
		
		if(inDamageArray[0]!=-1){
			for(int i=0;i<inDamageArray.Length;i++){
				randomX = Random.Range(-0.2f,0.3f);
				randomY = Random.Range(-0.1f,0.3f);
				// The integer Random.Range excludes 11, so the roll is 1 to 10; with AGI 312 this
				// gives 24 to 240, and only a roll of 10 reaches 240 and dodges.
				float dodgeValue = (AGI/13.0f)*Random.Range(1,11);
				if(dodgeValue<240){
					if(gameLogicScript.enemyAttackMode==1)
						Instantiate(hit,new Vector3(playerHitGameObject.transform.position.x+randomX,playerHitGameObject.transform.position.y+randomY,playerHitGameObject.transform.position.z),Quaternion.Euler(-90,0,0));
					else
						Instantiate(hit,playerHitGameObject.transform.position,Quaternion.Euler(0,0,Random.Range(0,359)));
					// Damage above DEX is reduced by DEX, so 30 against DEX 12 costs 18 VIT;
					// otherwise the hit still costs exactly 1, and VIT can drop below zero until
					// Update clamps it.
					if(inDamageArray[i]>DEX){
						if(VIT-(inDamageArray[i]-DEX)<=0)
							VIT=0;
						else
							VIT=VIT-(inDamageArray[i]-DEX);
						damageByEnemy=inDamageArray[i]-DEX;
					}
					else{
						VIT=VIT-1;
						damageByEnemy=1;
					}
					HPController HPControllerScript = (HPController)playerHPBarGameObject.GetComponent(typeof(HPController));
					HPControllerScript.setDamage(damageByEnemy);
					yield return new WaitForSeconds(animationWaitingTimeConstant);
					hitTextGameObject[i]= (GameObject)Instantiate(hitTextTransform,new Vector3(playerHitGameObject.transform.position.x+0.8f,playerHitGameObject.transform.position.y,playerHitGameObject.transform.position.z),Quaternion.identity);
					hitTextScript = (hitText)hitTextGameObject[i].GetComponent(typeof(hitText));
					StartCoroutine(hitTextScript.printDamage(damageByEnemy));
				}
				else{
					yield return new WaitForSeconds(animationWaitingTimeConstant);
					hitTextGameObject[i]= (GameObject)Instantiate(hitTextTransform,new Vector3(playerHitGameObject.transform.position.x+0.8f,playerHitGameObject.transform.position.y,playerHitGameObject.transform.position.z),Quaternion.identity);
					hitTextScript = (hitText)hitTextGameObject[i].GetComponent(typeof(hitText));
					StartCoroutine(hitTextScript.printDamage(-1));
				}
			}
		}
		yield return new WaitForSeconds(2.0f);
		
		checkGameOver();
	}
}
