/*
 * Each frame, plays the sound unless XPlay marks it as playing. It also starts a coroutine that,
 * while XPlay is set, waits half a second, hides ihd and clears XPlay, which lets the sound play
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ftiii : MonoBehaviour {

    private AudioSource XAudio;
    public GameObject ihd;
    private bool XPlay;

    void Awake()
    {
        XAudio = GetComponent<AudioSource>();
    }

    void Rsound()
    {
        if (XPlay == false) 
        {
            XAudio.Play();
            XPlay = true;
        }
    }

    void Update()
    {
        Rsound();
        StartCoroutine(Escene());
    }

    IEnumerator Escene()
    {
        if (XPlay)
        {
            yield return new WaitForSeconds(0.5f);
            ihd.SetActive(false);
            XPlay = false;
        }
    }
}
