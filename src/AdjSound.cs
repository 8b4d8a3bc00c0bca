/*
 * Each frame, copies this slider's value into the volume of the AudioSource on the SoundControl
 * singleton's object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdjSound : MonoBehaviour {

    private AudioSource mainsound;
    private Slider s1;

	void Start ()
	{
        s1 = GetComponent<Slider>();
        mainsound = SoundControl._instance.GetComponent<AudioSource>();
    }
	
	void Update ()
	{
        mainsound.volume = s1.value;
	}

}
