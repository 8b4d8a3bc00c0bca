using UnityEngine;

/// <summary>
/// While Ndc is true the menu's pages can't be swiped.
/// </summary>
public class KhoaDC : MonoBehaviour {

    public static bool Ndc;
}
