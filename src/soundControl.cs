using UnityEngine;

[System.Serializable]
public class soundControl : MonoBehaviour
{
	public GameObject mainCam;
	public AudioClip boosSound;
	// Use this for initialization
	public void Start ()
	{
	
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}
	
	/// <summary>
	/// Any collider entering the trigger swaps the main camera's clip to the boss sound and
	/// restarts it.
	/// </summary>
	public void OnTriggerEnter( Collider other)
	{
		((AudioSource)mainCam.GetComponent(typeof(AudioSource))).audio.clip=boosSound;
		((AudioSource)mainCam.GetComponent(typeof(AudioSource))).audio.Play();
	}
}
