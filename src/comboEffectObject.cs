using UnityEngine;

public class comboEffectObject : MonoBehaviour {
	public Transform comboEffectTexturePrefab;
	// Use this for initialization
	void Start ()
	{
		// Fixed rotation so the effect faces the camera at this spot.
		Instantiate (comboEffectTexturePrefab, transform.position, Quaternion.Euler(-36.52562f,-96.85124f,101.0094f));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
