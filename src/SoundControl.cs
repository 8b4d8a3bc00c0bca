using UnityEngine;

/// <summary>
/// The music player; AdjSound reaches its AudioSource through _instance.
/// </summary>
public class SoundControl : MonoBehaviour {

    public static SoundControl _instance;

	void Awake()
	{
        _instance = this;
	}
}
