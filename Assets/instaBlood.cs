/*
 * Spawns a blood effect at this object, removed after one second, while ArcherPlayer's hit1 or
 * die1 clip is between 2% and 6% of its normalized time. The check runs every frame, so one hit
 * can spawn several copies in that window.
 */
using UnityEngine;

public class instaBlood : MonoBehaviour {

	public GameObject bloodPrefab;

	void Start () {
	
	}

	void Update () {
		if ((GameObject.Find ("ArcherPlayer").animation ["hit1"].normalizedTime > 0.02f && GameObject.Find ("ArcherPlayer").animation ["hit1"].normalizedTime < 0.06f) || (GameObject.Find ("ArcherPlayer").animation ["die1"].normalizedTime > 0.02f && GameObject.Find ("ArcherPlayer").animation ["die1"].normalizedTime < 0.06f)) {
						GameObject blood = (GameObject)Instantiate (bloodPrefab, transform.position, transform.rotation);
						Destroy (blood, 1f);
				}
	}
}
