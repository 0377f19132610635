/*
 * Each frame, once this object's x reaches -0.95 or less, spawns battleModeSelectPrefab at (0.5,
 * 0.5, 0) and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class playerClearRoundTextureController : MonoBehaviour
{

	public Transform battleModeSelectPrefab;


	// Use this for initialization
	public void  Start ()
	{
	}

	// Update is called once per frame
	public void  Update ()
	{
		
		destroyGameObject ();
		
	}

	public void  destroyGameObject ()
	{
		if (!(transform.position.x > -0.95f)) {
			
			Instantiate (battleModeSelectPrefab, new Vector3 (0.5f, 0.5f, 0), Quaternion.identity);
			
			// Removing the object stops further Update calls, so the prefab spawns once.
			Destroy (gameObject);
			
		}
	}

	public void Main ()
	{
	}
}
