/*
 * Sets the shared static SpiderHealth to 5 at start and shows both spider health bar images;
 * fadinManage watches that value to start the ending.
 */
using UnityEngine;

public class lastFight : MonoBehaviour {
	

	public GameController gameController;
	public static int SpiderHealth;
	public GameObject spiderHealthBack;
	public GameObject spiderHealthFront;
	void Start () {
		SpiderHealth = 5;
		spiderHealthFront.SetActive(true);
		spiderHealthBack.SetActive(true);
	}

}
