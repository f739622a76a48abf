/*
 * Each frame mirrors the horse's animation on the rider. While horseSaddle plays horseRun,
 * ArcherPlayer cross-fades to the mounted bow run; while it plays horseGetOn, ArcherPlayer
 * cross-fades to the idle shoot pose. Both objects are looked up by name every frame.
 */
using UnityEngine;

public class horsePlayerAnimSet : MonoBehaviour {
	
	void Start () {
	
	}

	void Update () {
		if (GameObject.Find ("horseSaddle").animation.IsPlaying ("horseRun")) {
			GameObject.Find ("ArcherPlayer").animation.CrossFade ("archerRunHorseBow_Take 001", 0.2f, PlayMode.StopAll);
		} else if (GameObject.Find ("horseSaddle").animation.IsPlaying ("horseGetOn")) {
						GameObject.Find ("ArcherPlayer").animation.CrossFade ("IdleHorseBowShoot", 0.2f,PlayMode.StopAll);
		}
	}
}
