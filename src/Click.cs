/*
 * On press, if khoa is unassigned or destroyed, fires the "dor" animator trigger and plays the
 * sound on the object tagged GameObject.
 */
using UnityEngine;

public class Click : MonoBehaviour {

    private Animator anim;
    public GameObject khoa;

    //Kiem tra co am thanh khong
    private AudioSource audioo;
    void Awake()
    {
        audioo = GameObject.FindGameObjectWithTag("GameObject").GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
    }

    void OnMouseDown()
    {
        if(khoa == null)
		{
            anim.SetTrigger("dor");
            audioo.Play();
        }
    }
}
