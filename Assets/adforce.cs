/*
 * Gives the attached rigidbody one push of 3000 along its local right axis at start.
 */
using UnityEngine;

public class adforce : MonoBehaviour {

	void Start () {

		rigidbody.AddForce (transform.right * 3000);
	}

	void Update () {
	
	}
}
