using UnityEngine;

/// <summary>
/// Public methods meant to be hooked up to UI button events.
/// </summary>
public class adsShow :MonoBehaviour
{
    void Awake()
    {
        
    }
    // Use this for initialization
    void Start()
    {
       
    }

    
    // Update is called once per frame
    void Update()
    {
        
    }

    public void callUnityAds()
    {  
        UnityEngine.Advertisements.Advertisement.Show();
    }

    public void AdmobInterstital()
    {
        AdsManager.ShowAdmobInterstitial();
    }


}
