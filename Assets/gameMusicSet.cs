/*
 * Each frame enables or disables the attached AudioSource to match the SoundOn preference; any
 * value other than True or False leaves it unchanged.
 */
using UnityEngine;

public class gameMusicSet : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		if (PlayerPrefs.GetString ("SoundOn") == "True")
						audio.enabled = true;
		if (PlayerPrefs.GetString ("SoundOn") == "False")
						audio.enabled = false;

	}
}
