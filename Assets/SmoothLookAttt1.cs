using UnityEngine;

/// <summary>
/// Turns the player smoothly toward the aim point whose flag Handlerjs1 sets: isPoint1 is
/// points[0], isPoint10 is points[9]. Once the player faces it within a degree this switches
/// itself off, so tilt aims until Handlerjs1's crouch window switches it on for the next wave.
/// </summary>
public class SmoothLookAttt1 : MonoBehaviour {

	public static bool isPoint1;
	public static bool isPoint2;
	public static bool isPoint3;
	public static bool isPoint4;
	public static bool isPoint5;
	public static bool isPoint6;
	public static bool isPoint7;
	public static bool isPoint8;
	public static bool isPoint9;
	public static bool isPoint10;

	public Transform[] points = new Transform[10];
	public float damping = 6.0f;

	void Update () {
		bool[] flags = { isPoint1, isPoint2, isPoint3, isPoint4, isPoint5, isPoint6, isPoint7, isPoint8, isPoint9, isPoint10 };
		int i = System.Array.IndexOf(flags, true);
		if (i < 0 || points[i] == null)
			return;
		Quaternion target = Quaternion.LookRotation(points[i].position - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * damping);
		if (Quaternion.Angle(transform.rotation, target) < 1)
			enabled = false;
	}
}
