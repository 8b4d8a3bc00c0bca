/*
 * Restores the saved page from the PlayerPrefs key "trm" on load. Each frame, it eases the board
 * toward x = -50 × the lit dot's index and saves that index.
 */
using UnityEngine;

public class ChuyenGround : MonoBehaviour {

    public GameObject[] dot;
    public float tocdo;

	
    private void Awake()
	{
        // A missing key reads as 0, so the first dot is lit.
        dot[PlayerPrefs.GetInt("trm")].SendMessage("BatDot");
        transform.position = new Vector3(-50 * PlayerPrefs.GetInt("trm"), 0, 0);
    }
	void Update () {
        for (int i = 0; i < dot.Length; i++)
        {
            if (dot[i].GetComponent<Renderer>().material.name == "Dot-On (Instance)")
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(-50 * i , 0, 0), tocdo * Time.deltaTime);
                PlayerPrefs.SetInt("trm", i);
                PlayerPrefs.Save();
            }
        }
    }
}
