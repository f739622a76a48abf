using UnityEngine;

/// <summary>
/// Keeps the enemy archer facing ArcherPlayer and shoots an arrow at it every fireRate seconds.
/// </summary>
public class ArcherEnemyAI : MonoBehaviour {

	public GameObject arrowPrefab;
	public Transform shootPoint;
	public float fireRate = 2.0f;
	float sinceShot;

	void Update () {
		GameObject player = GameObject.Find("ArcherPlayer");
		if (!player)
			return;
		transform.LookAt(player.transform.position);
		sinceShot += Time.deltaTime;
		if (sinceShot >= fireRate) {
			sinceShot = 0;
			Instantiate(arrowPrefab, shootPoint.position, Quaternion.LookRotation(player.transform.position - shootPoint.position));
		}
	}
}
