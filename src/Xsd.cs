/*
 * Requests an interstitial on start unless one is already pending; on destroy, clears that flag
 * and destroys the interstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Xsd : MonoBehaviour {

	void Start ()
	{
        if (!AdmobControl.instance.isRequestInads)
        {
            AdmobControl.instance.RequestInterstitial();
            AdmobControl.instance.isRequestInads = true;
        }
    }

    void OnDestroy()
    {
        AdmobControl.instance.isRequestInads = false;
        AdmobControl.instance.InadsClean();
    }
}
