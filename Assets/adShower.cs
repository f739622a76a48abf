using UnityEngine;
using System.Collections;

public class adShower : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ShowAd());
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Awake()
    {
    }
    /// <summary>
    /// Waits one second after this object starts, then requests a banner and an interstitial.
    /// </summary>
    IEnumerator ShowAd()
    {
        yield return new WaitForSeconds(1f);
        AdsManager.ShowBanner();
        AdsManager.ShowAdmobInterstitial();
    }
}
