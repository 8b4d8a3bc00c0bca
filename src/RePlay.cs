/*
 * HitReplay plays the sound and sets auPlay. Each frame, a coroutine starts that, while auPlay is
 * set, waits 1.5 seconds and reloads the active scene by its build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RePlay : MonoBehaviour {

    private AudioSource RAudio;
    private bool auPlay;

    void Awake()
    {
        RAudio = GetComponent<AudioSource>();
    }

    public void HitReplay()
    {
        RAudio.Play();
        auPlay = true;
    }

    void Update()
    {
        StartCoroutine(Lscene());
    }

    IEnumerator Lscene()
    {
        if (auPlay)
        {
            yield return new WaitForSeconds(1.5f);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            auPlay = false;
        }
    }
}
