/*
 * Saves the star results of the last level and colours the earned stars. Sao1, Sao2 and Sao3 hold
 * the build index of the scene where each star was won; that index minus one picks the matching
 * star object, whose name is its PlayerPrefs key. Every star with a positive saved value gets the
 * saovang material.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GetSao : MonoBehaviour {

    public GameObject[] sao1, sao2, sao3;
    public Material saovang;
    
    void Awake()
    {
        // A value of 0 means no star of that kind was won.
        if (Sao1.sao1 != 0)
        {
            PlayerPrefs.SetInt(sao1[Sao1.sao1 - 1].name, Sao1.sao1);
        }
        if (Sao2.sao2 != 0)
        {
            PlayerPrefs.SetInt(sao2[Sao2.sao2 - 1].name, Sao2.sao2);
        }
        if (Sao3.sao3 != 0)
        {
            PlayerPrefs.SetInt(sao3[Sao3.sao3 - 1].name, Sao3.sao3);
        }
        PlayerPrefs.Save();

        for (int i = 0; i < sao1.Length; i++)
        {
            if(PlayerPrefs.GetInt(sao1[i].name) > 0)
            {
                sao1[i].GetComponent<Renderer>().material = saovang;
            }
        }

        for (int i = 0; i < sao2.Length; i++)
        {
            if (PlayerPrefs.GetInt(sao2[i].name) > 0)
            {
                sao2[i].GetComponent<Renderer>().material = saovang;
            }
        }

        for (int i = 0; i < sao3.Length; i++)
        {
            if (PlayerPrefs.GetInt(sao3[i].name) > 0)
            {
                sao3[i].GetComponent<Renderer>().material = saovang;
            }
        }
}
   
}
