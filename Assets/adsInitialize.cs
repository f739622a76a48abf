/*
 * Shows ads shortly after the scene starts unless the "adsBlock" preference is "yes", and provides
 * a share action that plays a click sound when music is on.
 */
using UnityEngine;

public class adsInitialize : MonoBehaviour
{
    public AudioClip buttonClick;

    /// <summary>
    /// Static, so the interstitial shows at most once per app run even when scenes reload, while
    /// the banner shows every time.
    /// </summary>
    static bool once = true;
    // Use this for initialization
    void Start()
    {
        Invoke("adCall", .2f);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void adCall()
    {
        if (PlayerPrefs.GetString("adsBlock") != "yes")
        {
            AdsManager.ShowBanner();
        }
       

        if (once && PlayerPrefs.GetString("adsBlock") != "yes")
        {
            AdsManager.ShowAdmobInterstitial();
            once = false;
        }
    }

    public void share()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            audio.PlayOneShot(buttonClick, .1f);
        }
        SocialNetworks.ShareURL("Archer Training shooting Expert", "https://play.google.com/store/apps/details?id=com.dorsarex.archer.training.shooting.expert");
    }
}
