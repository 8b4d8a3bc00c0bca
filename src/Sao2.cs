/*
 * Fires the second star when Sao1 counts two remaining covers in two mode, or three otherwise. It
 * stores the scene's build index in sao2 for GetSao, which uses that index minus one to pick a
 * star object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sao2 : MonoBehaviour {

    private Sao1 sao1;
    private Animator AnimSao2;
    private Anh anh;

    public static int sao2;

    void Awake()
    {
        anh = GameObject.FindGameObjectWithTag("GameController").GetComponent<Anh>();
        AnimSao2 = GetComponent<Animator>();
        sao1 = GameObject.FindGameObjectWithTag("Sao1").GetComponent<Sao1>();
    }

    void Update()
    {
        if (anh.hai == true)
        {
            if (sao1.soSao == 2)
            {
                AnimSao2.SetTrigger("sao1");
                sao2 = SceneManager.GetActiveScene().buildIndex;
            }
        }
        else
		{
            if (sao1.soSao == 3)
            {
                AnimSao2.SetTrigger("sao1");
                sao2 = SceneManager.GetActiveScene().buildIndex;
            }
        }
    }
}
