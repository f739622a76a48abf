/*
 * Turns this object every frame to face ArcherPlayer's position.
 */
using UnityEngine;

public class lookAtEnemyArrow : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		transform.LookAt(GameObject.Find("ArcherPlayer").transform.position);
	}
}
