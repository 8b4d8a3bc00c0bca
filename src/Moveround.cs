/*
 * Shuffles tile positions after a mismatch. While CheckAnh.lastmove is set, Update moves tiles
 * each frame in the ways its flags select. Mtron rotates a range of tiles one slot along viTri,
 * and M2 mirrors a range. After tgcho seconds, Gan records the new layout, may flip direction, and
 * hands control back by setting DiChuyen.ctr to 0 and clearing lastmove.
 */
using UnityEngine;
using UnityEngine.UI;

public class Moveround : MonoBehaviour {

    private CheckAnh checkAnh;
    private DiChuyen diChuyen;
    private float tocdo;
    public float tocdott;
    public float tgcho;
    public float tgchay;

    /// <summary>
    /// Odd values of dem send the M2 range to mirrored slots, and even values send it back; Gan
    /// increments dem when m2 is set.
    /// </summary>
    public int dem;
    private int so;
    /// <summary>
    /// Mtron's range covers tiles sobatdau up to sogih - 1.
    /// </summary>
    public int sobatdau;
    public int sogih;
    private int dem1;
    public bool m2;
    public bool mtron;
    private int som2;
    public int sobatdaum2;
    public int sogihm2;
    /// <summary>
    /// Enables a reversal of Mtron's direction every third round in Gan.
    /// </summary>
    public bool cochayngc;

    public bool ganround;
    /// <summary>
    /// Gan refreshes slots sbdcapnhat up to socapnhat - 1.
    /// </summary>
    public int sbdcapnhat;
    public int socapnhat;
    public bool kieugiuhinh;
    public bool kieuthuong;
    /// <summary>
    /// The step added to the index in Mtron: +1, or -1 after a reversal.
    /// </summary>
    private int socong;
    public bool ganxao;
    public bool ganan;
    /// <summary>
    /// A tile starts moving only after the previous tile has left its slot by more than this
    /// distance.
    /// </summary>
    public float distance;
    public bool gandom;

    void Awake()
    {
        gandom = false;
        ganan = false;
        socong = 1;
        // som2 is the index sum that mirrors the range sobatdaum2 .. sogihm2 - 1: tile i moves to
        // viTri[som2 - i], so the first and the last tile of the range trade places.
        som2 = sobatdaum2 + sogihm2 - 1;
        dem1 = 1;
        dem = 1;
        diChuyen = this.GetComponent<DiChuyen>();
        checkAnh = this.GetComponent<CheckAnh>();
    }


    void Update()
    {
        if (checkAnh.lastmove)
        {
            if (mtron == true)
            {
                Mtron(sobatdau, sogih);
            }
            if (m2 == true)
            {
                M2(som2, sobatdaum2, sogihm2);
            }
            if (ganround == true)
            {
                Gan();
            }

        }
    }


	//M_tròn
	public void Mtron(int sobatdau, int sogih)
    {
        for (int i = sobatdau; i < sogih; i++)
        {
            // Wraps the target within the range. For example, with sobatdau 2 and sogih 6, when
            // socong is 1, tile 5 targets slot 6, which wraps to slot 2; when socong is -1, tile 2
            // targets slot 1, which wraps to slot 5.
            so = i + socong;

            if (so == sogih)
            {
                so = sobatdau;
            }
            if (so < sobatdau)
            {
                so = sogih - 1;
            }

            // Speed scales with the gap, so each tile crosses it in about the same time; with
            // tocdott 3 and a gap of 6 units, tocdo is 6.
            tocdo = tocdott * ((diChuyen.viTri[i] - diChuyen.viTri[so]).magnitude / 3);

            if (i == sobatdau)
            {
                diChuyen.doiTuong[i].transform.position = Vector3.MoveTowards(diChuyen.doiTuong[i].transform.position, diChuyen.viTri[so], tocdo * Time.deltaTime);
            }
            else
            {
                // Each tile after the first waits until the previous tile has left its slot, so
                // the tiles move as a staggered chain.
                if ((diChuyen.doiTuong[i - 1].transform.position - diChuyen.viTri[i - 1]).magnitude > distance)
                {
                    diChuyen.doiTuong[i].transform.position = Vector3.MoveTowards(diChuyen.doiTuong[i].transform.position, diChuyen.viTri[so], tocdo * Time.deltaTime);
                }
            }
        }
    }

    //Map 2
    void M2(int so, int sobatdau, int sogih)
    {
        // dem starts at 1, so the first shuffle mirrors the range and the next returns the tiles
        // to viTri.
        if (dem % 2 == 1)
        {
            for (int i = sobatdau; i < sogih; i++)
            {
                diChuyen.doiTuong[i].transform.position = Vector3.MoveTowards(diChuyen.doiTuong[i].transform.position, diChuyen.viTri[so - i], tocdott * Time.deltaTime);
            }
        }
        else
        {
            for (int i = sobatdau; i < sogih; i++)
            {
                diChuyen.doiTuong[i].transform.position = Vector3.MoveTowards(diChuyen.doiTuong[i].transform.position, diChuyen.viTri[i], tocdott * Time.deltaTime);
            }
        }
    }

    void Gan()
    {
        tgchay += Time.deltaTime;
        if(tgchay >= tgcho)
        {
                ganxao = true;
            

            ganan = true;
            gandom = true;
            if (kieuthuong == true)
            {
                // Makes the current tile positions the new home slots, so the next shuffle starts
                // from this layout.
                for (int i = sbdcapnhat; i < socapnhat; i++)
                {
                    if (diChuyen.viTri[i] != diChuyen.doiTuong[i].transform.position)
                    {
                        diChuyen.viTri[i] = diChuyen.doiTuong[i].transform.position;
                    }
                }
            }
            if (kieugiuhinh == true)
            {
                // Keeps the slots but swaps doiTuong entries so that index i holds the tile
                // sitting at viTri[i]; Vector3 == allows a tiny tolerance.
                for (int i = sbdcapnhat; i < socapnhat; i++)
                {
                    for (int j = sbdcapnhat; j < socapnhat; j++)
                    {
                        if (diChuyen.viTri[i] == diChuyen.doiTuong[j].transform.position)
                        {
                            GameObject tmp = diChuyen.doiTuong[j];

                            diChuyen.doiTuong[j] = diChuyen.doiTuong[i];
                            diChuyen.doiTuong[i] = tmp;
                        }
                    }
                }
            }
            tgchay = 0;
            if (cochayngc == true)
            {
                // With cochayngc set, dem1 goes 2, 3, 4 and so on; at 3, 6 and every further
                // multiple of 3, socong becomes -1 and Mtron rotates the other way for that round.
                dem1++;
                if (dem1 % 3 == 0)
                {
                    socong = -1;
                }
                else
                {
                    socong = 1;
                }
            }
            if (m2 == true)
            {
                dem++;
            }
            // Resetting ctr restarts picture counting, and clearing lastmove stops Update from
            // moving tiles until the next mismatch.
            diChuyen.ctr = 0;
            checkAnh.lastmove = false;
        }
    }
}
