/*
 * Makes the light flicker by easing its range each frame toward a random whole number from 0 to
 * 14.
 */
using UnityEngine;

[System.Serializable]
public class candle : MonoBehaviour
{
	public float flickerSpeed; 
	public candle() 
	{
		flickerSpeed = 5;
	}
	public void Start ()
	{
	
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// The integer Random.Range excludes its maximum, so the target is 0–14 and the speed
		// factor 1–6; at flickerSpeed 5, factor 3 and 60 fps, the range moves 25% of the way.
		this.light.range = Mathf.Lerp(this.light.range, UnityEngine.Random.Range(00,15), flickerSpeed * UnityEngine.Random.Range(1, 7) * Time.deltaTime);
	}
}
