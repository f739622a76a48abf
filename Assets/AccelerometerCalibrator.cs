using UnityEngine;

public class AccelerometerCalibrator : MonoBehaviour {
    /// <summary>
    /// Tilt reading taken at calibration. It starts at zero, so the input is passed through raw
    /// until Calliberate is called.
    /// </summary>
    static  Vector3 FirstInput;
    public  static Vector3 CalliberatedInput;

    

	// Use this for initialization
	void Start () {
        FirstInput = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {

        CalliberatedInput = Input.acceleration - FirstInput;
	
	
	}

    /// <summary>
    /// Makes the current device tilt the new neutral position.
    /// </summary>
    public static void Calliberate() {
        FirstInput = Input.acceleration;
    }
}
