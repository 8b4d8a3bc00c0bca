/*
 * Luu records a flag of 1 under the PlayerPrefs key "ste".
 */
using UnityEngine;

public class AnRate : MonoBehaviour {

    public GameObject doituong;

    public void Luu()
    {
        PlayerPrefs.SetInt("ste",1);
    }
}
