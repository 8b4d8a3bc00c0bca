/*
 * Records the start positions of the movable tiles. Each frame, it counts the visible pictures
 * that are not animating, to detect when a pair or triple has been turned, and then raises moveno2
 * for CheckAnh. ctr also serves as a state: other scripts set it to 0 to resume counting and to -1
 * when time runs out, and it holds 3 or 5 after a group completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiChuyen : MonoBehaviour {

    private Anh anh;
    public int ctr;
    public bool moveno2;
    public GameObject[] doiTuong;
    public Vector3[] viTri;

    void Start()
    {
        // viTri is sized from doiTuong and holds each tile's home slot, which Moveround moves
        // tiles toward and updates.
        viTri = new Vector3[doiTuong.Length];
        ctr = 5;
        moveno2 = false;
        anh = this.GetComponent<Anh>();

        for (int i = 0; i < viTri.Length; i++)
        {
            viTri[i] = doiTuong[i].transform.position;
        }
    }

    void kiemTraAnh()
    {
        // Counting runs only from 0 and stops at 2 visible pictures in two mode, or 3 otherwise.
        if (ctr == 0)
        {
            for (int i = 0; i < anh.hinhAnh.Length; i++)
            {
                if (anh.hinhAnh[i] != null && anh.hinhAnh[i].GetComponent<Image>().enabled == true && anh.hinhAnh[i].GetComponent<Animator>().enabled == false)
                {
                    ctr++;

                    if (anh.hai == true)
                    {
                        if (ctr == 2)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (ctr == 3)
                        {
                            break;
                        }
                    }
                }
            }
        }

        // A partial count is discarded, so the next frame recounts from 0; for example, with one
        // visible picture in two mode, ctr goes 0, 1, 0.
        if (anh.hai == true)
        {
            if (ctr == 1)
            {
                ctr = 0;
            }
        }
        else
        {
            if (ctr == 1 || ctr == 2)
            {
                ctr = 0;
            }
        }

        // A full group raises moveno2 and moves ctr to a value the count ignores, so the group is
        // reported once until ctr is set to 0 again.
        if (anh.hai == true)
        {
            if (ctr == 2)
            {
                moveno2 = true;
                ctr = 3;
            }
        }
        else
        {
            if (ctr == 3)
            {
                moveno2 = true;
                ctr = 5;
            }
        }
    }

    void Update()
    {
        kiemTraAnh();
    }



}
