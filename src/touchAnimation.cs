/*
 * Changes the scale each frame by speedX and speedY per second. It snaps back to the starting
 * scale once x has dropped 0.2 below it, giving a repeating pulse when speedX is negative.
 */
using UnityEngine;

[System.Serializable]
public class touchAnimation : MonoBehaviour
{
	public float speedX;
	public float speedY;
	public Vector3 scale;
	
	public void Start()
	{
		scale =  transform.localScale;
	}
	
	public void Update()
	{
		Vector3 localScale =  transform.localScale;
		localScale.x =  localScale.x + Time.deltaTime * speedX;
		localScale.y =  localScale.y + Time.deltaTime * speedY;
		transform.localScale =  localScale;
		// Only shrinking on x triggers the reset, so a positive speedX grows the object without
		// limit.
		if(transform.localScale.x  <= (scale.x - 0.2f))
			{
				transform.localScale = scale;
			}
	}
	
}
