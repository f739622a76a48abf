/*
 * Spawns five stag prefabs at their spawn points on start, then each frame watches the scene
 * clones for a playing "death" animation and spawns a replacement at the matching point. Each stag
 * has a flag that blocks further respawns for five seconds after one is made, and Invoke calls the
 * matching checkNTrue method by name to reopen it. The else-if chain handles at most one stag per
 * frame.
 */
using UnityEngine;

public class StagsHandler : MonoBehaviour
{

    public GameObject stag1;
    public GameObject stag2;
    public GameObject stag3;
    public GameObject stag4;
    public GameObject stag5;

    public Transform onePoint;
    public Transform twoPoint;
    public Transform threePoint;
    public Transform fourPoint;
    public Transform fivePoint;

    bool check1;
    bool check2;
    bool check3;
    bool check4;
    bool check5;

	// Use this for initialization
	void Start () {

        Instantiate(stag1, onePoint.position, onePoint.rotation);
        Instantiate(stag2, twoPoint.position, twoPoint.rotation);
        Instantiate(stag3, threePoint.position, threePoint.rotation);
        Instantiate(stag4, fourPoint.position, fourPoint.rotation);
        Instantiate(stag5, fivePoint.position, fivePoint.rotation);

        check1 = true;
        check2 = true;
        check3 = true;
        check4 = true;
        check5 = true;
	}
	// Update is called once per frame
	void Update () {
        // GameObject.Find returns the first object named "STAG1(Clone)", so clones must keep
        // Unity's default clone name. If none is found, the animation access throws. The dying
        // clone stays in the scene while its replacement appears, so the five-second lock keeps
        // one death from respawning every frame.
        if (GameObject.Find("STAG1(Clone)").animation.IsPlaying("death") && check1 == true) {
            Instantiate(stag1, onePoint.position, onePoint.rotation);
            check1 = false;
            // The string must match the method name exactly, because Invoke looks it up by name.
            Invoke("check1True", 5);
        }

        else if (GameObject.Find("STAG2(Clone)").animation.IsPlaying("death") && check2 == true) {
            Instantiate(stag2, twoPoint.position, twoPoint.rotation);
            check2 = false;
            Invoke("check2True", 5);
        }

        else if (GameObject.Find("STAG3(Clone)").animation.IsPlaying("death") && check3 == true) {
            Instantiate(stag3, threePoint.position, threePoint.rotation);
            check3 = false;
            Invoke("check3True", 5);
        }

        else if (GameObject.Find("STAG4(Clone)").animation.IsPlaying("death") && check4 == true) {
            Instantiate(stag4, fourPoint.position, fourPoint.rotation);
            check4 = false;
            Invoke("check4True", 5);
        }

        else if (GameObject.Find("STAG5(Clone)").animation.IsPlaying("death") && check5 == true) {
            Instantiate(stag5, fivePoint.position, fivePoint.rotation);
            check5 = false;
            Invoke("check5True", 5);
        }
	
	}

    void check1True() {
        check1 = true;
    }

    void check2True() {
        check2 = true;
    }

    void check3True() {
        check3 = true;
    }

    void check4True() {
        check4 = true;
    }

    void check5True() {
        check5 = true;
    }
}
