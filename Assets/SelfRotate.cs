using UnityEngine;

public class SelfRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	      // Turns 3 degrees per frame around the Y axis, in the opposite direction to SelfRotate1.
	      transform.Rotate(0, -3f, 0);
	}
}
