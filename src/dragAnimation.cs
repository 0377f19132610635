using UnityEngine;

/// <summary>
/// Loops an object diagonally from its Start position and snaps it back once x has advanced 0.8
/// units; for example, speedX 0.4 gives a two-second cycle.
/// </summary>
public class dragAnimation : MonoBehaviour {
	public float speedX;
	public float speedY;
	public Vector3 position;
	// Use this for initialization
	void Start () {
		position = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 newPosition = transform.position;
		newPosition.x += Time.deltaTime * speedX;
		transform.position = newPosition;
		newPosition = transform.position;
		newPosition.y += Time.deltaTime *speedY;
		transform.position = newPosition;
		if (transform.position.x >= position.x + 0.8f) 
		{
			transform.position = position;
		}
	}
	
}
