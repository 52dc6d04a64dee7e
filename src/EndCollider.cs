/*
 * Loads FailScene when an object named RocketSprite touches this collider, but only while the
 * enabled field is true.
 */
using UnityEngine;

public class EndCollider : MonoBehaviour {

	
	public bool enabled = true;

	void OnCollisionEnter2D(Collision2D coll){
		if (enabled == true) {
			if (coll.gameObject.name == "RocketSprite") {
				Application.LoadLevel ("FailScene");
			}
		}
	}

	/// <summary>
	/// Repeats the check while contact lasts, so a rocket already touching when enabled turns true
	/// still loads FailScene.
	/// </summary>
	void OnCollisionStay2D(Collision2D coll){
		if (enabled == true) {
			if(coll.gameObject.name == "RocketSprite") {
				Application.LoadLevel("FailScene");
			}
		}
	}

}
