using UnityEngine;

/// <summary>
/// LoadS is not called from code here; it can be reached through SendMessage or an animation event.
/// </summary>
public class Load : MonoBehaviour {

    void LoadS()
    {
        AdmobControl.instance.ShowInads();
    }
}
