using UnityEngine;

/// <summary>
/// Plays the star sound from the star animation's event.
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
