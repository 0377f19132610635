using UnityEngine;

public class battleTexture : MonoBehaviour {
	
	public GameObject gameLogicGameObject;
	
	public bool mouseDown=false;
	
	public bool addGameLogicNextNum=true;
	
	public Transform dragPrefab;
	public Transform timer;
	
	// Use this for initialization
	public virtual void Start () {
		
		gameLogicGameObject=GameObject.Find("GameLogic");
		
		if(gameObject.tag=="panel1")//panel1-> the drag rect
		{
			// The drag rectangle is spawned 0.7 units to the right of panel1, at z -1 so it sits
			// in front.
			Instantiate (dragPrefab, new Vector3(transform.position.x+0.7f, transform.position.y, -1), Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnMouseDrag () {
	
		if(gameObject.tag=="panel1")//panel1-> the drag rect
		{
			mouseDown=true;
			var mouse2d = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			mouse2d.z = transform.position.z;
			transform.position = mouse2d;
		
			// addGameLogicNextNum is cleared below, so this block runs only on the first drag
			// frame.
			if(addGameLogicNextNum)
			{
				var logic=(gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
				
				// The timer starts only on the first drag of a combo.
				if(logic.combo==0)
				{
					Instantiate(timer, new Vector3(0, 0, 0), Quaternion.identity);//在第一下拖拉才啟動timer
				}
				
				Destroy(GameObject.Find("drag(Clone)"));//每進行一次測試,必須以mouseUp或是mouseDrag來解決
													//因為這些function都會用到battleTexture這個Script
				
				logic.nextNum=logic.nextNum+1;
				addGameLogicNextNum=false;
			}
		}
	}
	
	public virtual void OnMouseUp () {
	
		var logic=(gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
		
		if(mouseDown)
		{
			// Releasing after a drag sets nextNum to -1.
			logic.nextNum=-1;
		}
	}
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
	
	
		var logic=(gameLogic)gameLogicGameObject.GetComponent(typeof(gameLogic));
		
		
		if(gameObject.tag=="panel2"&&other.gameObject.tag=="panel1")//other is the rect we put on the top,gameObject is the rectangle behind
		{
			// nextNum 10 marks that the dragged panel reached panel2.
			logic.nextNum=10;	
			
		}
		
	}
	
	public virtual void destroyGameObject () {
	
		Destroy(gameObject);
		Destroy(GameObject.Find("panel2(Clone)"));
		
	}
	
}
