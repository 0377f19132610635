/*
 * Returns totalVIT, the VIT value computed in Awake before any damage.
 */
using UnityEngine;

public partial class playerController:MonoBehaviour{
	public int getTVIT(){return totalVIT;}
}
