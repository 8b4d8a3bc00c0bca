using UnityEngine;

/// <summary>
/// LoadS is the animation event of the win and lose screens: it shows the interstitial.
/// </summary>
public class Load : MonoBehaviour {

    void LoadS()
    {
        AdmobControl.instance.ShowInads();
    }
}
