/*
 * Destroys its own GameObject two seconds after it starts.
 */
using UnityEngine;

public class aisyheDestroy : MonoBehaviour {

	void Start () {
		Destroy (gameObject, 2);
	}

	void Update () {
	
	}
}
