/*
 * When an object named ArcherPlayer or Player enters this trigger, the static Handlerjs1.deadCount
 * is reset to zero and saved as deadCounts.
 */
using UnityEngine;

public class TriggerToSetScripts : MonoBehaviour {
	public void Start () {
	
	}
	
	public void Update () {
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Player"){
			Handlerjs1.deadCount = 0;
			PlayerPrefs.SetInt("deadCounts", Handlerjs1.deadCount);
			PlayerPrefs.Save();
		}
	}
}
