using UnityEngine;

/// <summary>
/// Walks the enemy archer from waypoint to waypoint, facing the one ahead, and loops.
/// </summary>
public class PatrolBehaviornew : MonoBehaviour {

	public Transform[] waypoints;
	public float speed = 2.0f;
	int current;

	void Update () {
		if (waypoints == null || waypoints.Length == 0)
			return;
		Vector3 target = waypoints[current].position;
		if ((target - transform.position).magnitude < 0.5f) {
			current = (current + 1) % waypoints.Length;
			return;
		}
		transform.LookAt(target);
		transform.position += (target - transform.position).normalized * speed * Time.deltaTime;
	}
}
