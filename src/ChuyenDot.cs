/*
 * BatDot lights this dot with mat2 and dims the other two dots with mat1, but only when this dot
 * currently shows the off material.
 */
using UnityEngine;

public class ChuyenDot : MonoBehaviour {

    public GameObject dotcl1, dotcl2;
    public Material mat1, mat2;

	void BatDot ()
	{
        if(GetComponent<Renderer>().material.name == "Dot-Off (Instance)")
		{
            GetComponent<Renderer> ().material = mat2;
            dotcl1.GetComponent<Renderer>().material = mat1;
            dotcl2.GetComponent<Renderer>().material = mat1;
        }
        
    }
}
