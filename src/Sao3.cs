/*
 * Fires the third star once Sao1 counts no covers left, and stores the scene's build index in sao3
 * for GetSao.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sao3 : MonoBehaviour {

    private Sao1 sao1;
    private Animator AnimSao3;

    public static int sao3;

    void Awake()
    {
        AnimSao3 = GetComponent<Animator>();
        sao1 = GameObject.FindGameObjectWithTag("Sao1").GetComponent<Sao1>();
    }

    void Update()
    {
        if (sao1.soSao == 0)
        {
            AnimSao3.SetTrigger("sao1");
            sao3 = SceneManager.GetActiveScene().buildIndex;
        }
    }
}
