using UnityEngine;

public class DefSound : MonoBehaviour {

	public GameObject counterAttackSoundBox;
	
	public virtual void Start () {
		
		// Only plays a sound effect when this object is created.
		Instantiate(counterAttackSoundBox, new Vector3(0, 0, 0), Quaternion.identity);
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
