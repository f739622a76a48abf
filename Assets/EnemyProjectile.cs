using UnityEngine;

/// <summary>
/// An enemy arrow. Hitting the player raises playerHit, which PlayerRelativeControl answers with
/// one hit reaction, and clears it a second later.
/// </summary>
public class EnemyProjectile : MonoBehaviour {

	public static bool playerHit;

	void OnTriggerEnter (Collider other) {
		if (other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Player") {
			playerHit = true;
			PlayerRelativeControl.check = true;
			Invoke("playerHitFalse", 1);
		}
	}

	void playerHitFalse () {
		playerHit = false;
	}
}
