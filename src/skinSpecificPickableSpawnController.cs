/*
 * Disables itself on enable unless the equipped skin matches requiredSkin.
 */
using UnityEngine;

public class skinSpecificPickableSpawnController : MonoBehaviour {
	public skinId requiredSkin;
	private void OnEnable(){
		this.gameObject.SetActive (skinDataHolder.Equipped.id==requiredSkin);
		}
		

}
