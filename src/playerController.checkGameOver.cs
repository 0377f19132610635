/*
 * Settles the outcome once the player has taken hits: VIT of zero or less ends the game, otherwise
 * gameLogic's creatPlayerModeTexture is called.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public void checkGameOver(){
		gameLogic gameLogicScript = (gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));

		if(VIT<=0)//玩家是否死亡
			gameLogicScript.setGameOver(true);
		else//不是的話 進到playerMode
			gameLogicScript.creatPlayerModeTexture();
	}
}
