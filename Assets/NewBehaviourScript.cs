/*
 * Shows a banner ad when the scene starts, then draws three 100-pixel buttons stacked down the
 * left edge, each requesting one interstitial ad from AdsManager when clicked.
 */
using UnityEngine;

public partial class NewBehaviourScript : MonoBehaviour
{

    // Use this for initialization
	void Start () {
        
        AdsManager.ShowBanner();
       
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {

        if (GUI.Button(new Rect(0f, 0f, 100f, 100f), "Admob Interstial"))
        {
            AdsManager.ShowAdmobInterstitial();
        }

        if (GUI.Button(new Rect(0f, 120f, 100f, 100f), "leadbolt"))
        {
            AdsManager.ShowLeadboltInterstial();
        }

        if (GUI.Button(new Rect(0f, 240f, 100f, 100f), "hyzape"))
        {
            AdsManager.ShowHeyzapInterstitial();
        }
    }
}
