/*
 * HitBack plays this object's sound and loads scene 0 after a one-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Exit : MonoBehaviour {

    private AudioSource EAudio;

    void Awake()
    {
        EAudio = GetComponent<AudioSource>();
    }

    public void HitBack()
    {
        EAudio.Play();
        StartCoroutine(Thoat());
    }

    IEnumerator Thoat()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(0);
    }
}
