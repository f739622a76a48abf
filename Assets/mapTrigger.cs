/*
 * Shows the pickup prompt once ArcherPlayer comes within 2 units, and check stops it from
 * reopening. mapPickUp hides the map and sets GameController.missionComplete, which
 * GameController's OnGUI turns into the level-clear screen.
 */
using UnityEngine;

public class mapTrigger : MonoBehaviour {

	public GameObject maps;
	public GameObject pickup;
	public bool check;

	void Start () {
		check = true;
		pickup.SetActive(false);
	}

	void Update () {
		if ((gameObject.transform.position - GameObject.Find ("ArcherPlayer").transform.position).magnitude < 2 && check) {
			pickup.SetActive(true);
			check = false;
		}
	}

	public void mapPickUp(){
		maps.SetActive(false);
		GameController.missionComplete = true;
		pickup.SetActive(false);
	}
}
