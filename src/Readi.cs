using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fires the "ready" animation once no hd overlay is active and DiChuyen is in its waiting state
/// (ctr 5).
/// </summary>
public class Readi : MonoBehaviour {

    private Animator animReady;
    public bool tg;
    private DiChuyen diChuyen;
    public GameObject hd;
    private bool dangCho;
    void Awake()
    {
        diChuyen = GameObject.FindGameObjectWithTag("GameController").GetComponent<DiChuyen>();
        tg = false;
        animReady = GetComponent<Animator>();
    }

    void Update()
    {
        // A coroutine is started every frame until one of them begins the 1.5 second wait, so the
        // trigger is set once.
        if (dangCho == false)
        {
            StartCoroutine("Wait");
        }
    }

    IEnumerator Wait()
    {
        if(hd == null || hd.activeSelf == false)
		{
            if (diChuyen.ctr == 5)
            {
                dangCho = true;
                yield return new WaitForSeconds(1.5f);
                animReady.SetTrigger("ready");
            }
        }
    }

    /// <summary>
    /// Animation event at the end of "ready": starts the timer and begins tile counting.
    /// </summary>
    void cai()
    {
        tg = true;
        diChuyen.ctr = 0;
    }
}
