using UnityEngine;

public class SendEnemy8 : MonoBehaviour {

    public GameObject enemy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Activates the linked enemy for as long as this object's dying animation plays.
        if (this.gameObject.animation.IsPlaying("ARCH_Dying")) {
            enemy.SetActive(true);
        }
	}
}
