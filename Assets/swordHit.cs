/*
 * Clears the static player-hit flag on start. playerHitFalse also resets FireButton's flags and
 * restores normal speed for ArcherPlayer's shoot animation.
 */
using UnityEngine;

[System.Serializable]
public class swordHit : MonoBehaviour {

	public GameObject bloodPrefab;
	
	public AudioClip arrowHitPlayer;
	public AudioClip playerDeath;

	public static bool playerHi = false;
	
	public GameController gameController;

	public virtual void  Start () {
		
		playerHi = false;
	}

	public virtual void  playerHitFalse () {

		FireButton.general = false;
        FireButton.check = true;
        FireButton.isSpeedOne = true;
		GameObject.Find ("ArcherPlayer").animation["shoot"].speed = 1;
		playerHi = false;

	}

}
