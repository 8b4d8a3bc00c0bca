/*
 * Turns a horizontal drag on this object into a page change. It finds the dot whose material is
 * lit. A drag of more than 18 pixels to the left lights the next dot, and one to the right lights
 * the previous dot, through ChuyenDot.BatDot; ChuyenGround then follows the lit dot.
 */
using UnityEngine;

public class ChuyenCanh : MonoBehaviour {

	private ChuyenGround chuyenground;
	private Vector3 a;
    private bool tt;

	private void Awake()
	{
		chuyenground = GetComponent<ChuyenGround>();
	}

	private void OnMouseDown()
    {
		// Records the press position; tt limits each press to one page change.
		a = Input.mousePosition;
        tt = true;
    }
	private void OnMouseDrag()
	{
		if (KhoaDC.Ndc == false)
		{
            if (tt)
            {
                int kt = 0;
                for (int i = 0; i < chuyenground.dot.Length; i++)
                {
                    if (chuyenground.dot[i].GetComponent<Renderer>().material.name == "Dot-On (Instance)")
                    {
                        kt = i;
                    }
                }
                Vector3 b = Input.mousePosition;
                int kiemtra = 5;
                // kiemtra stays 5 for drags within 18 pixels, so nothing happens; a leftward drag
                // gives 1 and a rightward drag gives 3.
                if ((b.x - a.x) < -18)
                {
                    kiemtra = 1;
                }
                else if ((b.x - a.x) > 18)
                {
                    kiemtra = 3;
                }
                if (kiemtra == 1)
                {
                    // kt < 2 makes index 2 the highest dot a left drag can light.
                    if (kt < 2)
                    {
                        chuyenground.dot[kt + 1].SendMessage("BatDot");
                        tt = false;
                    }
                }
                else if (kiemtra == 3)
                {
                    if (kt > 0)
                    {
                        chuyenground.dot[kt - 1].SendMessage("BatDot");
                        tt = false;
                    }
                }
            }
        }
	}
}
