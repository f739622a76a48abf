using UnityEngine;

/// <summary>
/// Holds a ray and its hit result in public fields that other scripts can read.
/// </summary>
public class arrowRayCast : MonoBehaviour {

    public RaycastHit hit;
    public Ray ray;

	// Use this for initialization
	void Start () {
        
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
