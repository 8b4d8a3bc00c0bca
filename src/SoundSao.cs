using UnityEngine;

/// <summary>
/// Plays the star sound, likely from an animation event.
/// </summary>
public class SoundSao : MonoBehaviour {

    private AudioSource auS;

    void Awake()
    {
        auS = GetComponent<AudioSource>();
    }

    public void Sao()
    {
        auS.Play();
    }
}
