using UnityEngine;

/// <summary>
/// No behaviour yet; serves only as a component on objects.
/// </summary>
public class counterAttack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
