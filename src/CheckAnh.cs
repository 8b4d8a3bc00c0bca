/*
 * Judges the pictures the player has turned over. Once DiChuyen raises moveno2 and tgcho seconds
 * have passed, ganAnh picks the first two visible pictures from Anh.hinhAnh, or three when Anh.hai
 * is false. action then compares their sprite names. On a match it plays the sound and destroys
 * every uncovered ground tile. On a mismatch it covers them again and raises lastmove, which
 * Moveround acts on and later clears. Update calls ganAnh before action, so pictures chosen in a
 * frame are judged in that same frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckAnh : MonoBehaviour {



    /// <summary>
    /// The pictures chosen for comparison: the first visible entries of Anh.hinhAnh, in array
    /// order.
    /// </summary>
    private GameObject anhSS1, anhSS2, anhSS3;
    private Anh anh;
    private DiChuyen diChuyen;
    /// <summary>
    /// Set by ganAnh once pictures are chosen, and cleared by action after judging them.
    /// </summary>
    private bool baction;
    /// <summary>
    /// Cover tiles; a ground whose Image is disabled counts as uncovered, and HienAnh shows the
    /// picture beneath it.
    /// </summary>
    public GameObject[] ground;
    /// <summary>
    /// Raised after a mismatch (or by HienAnh.lmove); Moveround shuffles tiles while it is set.
    /// </summary>
    public bool lastmove;
    /// <summary>
    /// Counts the grounds handled in one call of action; it is reset to 0 afterwards.
    /// </summary>
    private int ctr;
    /// <summary>
    /// tgchay accumulates seconds toward tgcho, the delay before the chosen pictures are judged.
    /// </summary>
    public float tgchay, tgcho;

    private AudioSource aut;

    void Awake()
    {
        aut = GameObject.FindGameObjectWithTag("AllObject").GetComponent<AudioSource>();
        lastmove = false;
        baction = false;
        diChuyen = this.GetComponent<DiChuyen>();
        anh = this.GetComponent<Anh>();
    }

    void ganAnh()
    {
        if (diChuyen.moveno2)
        {
            // Time accumulates only while moveno2 is set, so the turned pictures stay visible for
            // tgcho seconds before the check.
            tgchay += Time.deltaTime;
            if (tgchay >= tgcho)
            {

                anhSS1 = null;
                anhSS2 = null;
                // In two-picture mode anhSS3 keeps its old value, because only the three-picture
                // branch of action reads it.
                if (anh.hai == false)
                {
                    anhSS3 = null;
                }
                if (anh.hai)
                {
                    for (int i = 0; i < anh.hinhAnh.Length; i++)
                    {
                        if (anh.hinhAnh[i] != null && anh.hinhAnh[i].GetComponent<Image>().enabled == true)
                        {
                            if (anhSS1 == null)
                            {
                                anhSS1 = anh.hinhAnh[i];
                            }
                            else if (anh.hinhAnh[i].GetComponent<Image>().enabled == true)
                            {
                                anhSS2 = anh.hinhAnh[i];
                                break;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < anh.hinhAnh.Length; i++)
                    {
                        if (anh.hinhAnh[i] != null && anh.hinhAnh[i].GetComponent<Image>().enabled == true)
                        {
                            if (anhSS1 == null)
                            {
                                anhSS1 = anh.hinhAnh[i];
                            }
                            else if (anhSS2 == null)
                            {
                                anhSS2 = anh.hinhAnh[i];
                            }
                            else
                            {
                                anhSS3 = anh.hinhAnh[i];
                                break;
                            }
                        }
                    }
                }

                // Clearing moveno2 stops the timer until DiChuyen raises it again, and baction
                // hands the chosen pictures to action.
                diChuyen.moveno2 = false;
                baction = true;
            }


        }
    }

    void action()
    {
        if (baction == true)
        {
            // The timer restarts on every frame where baction is set, including frames where too
            // few pictures were found.
            tgchay = 0f;
            if(anh.hai == true)
            {
                if (anhSS1 != null && anhSS2 != null)
                {
                    // Pictures match when their sprite names are equal; the Image components
                    // themselves are not compared.
                    if (anhSS1.GetComponent<Image>().sprite.name == anhSS2.GetComponent<Image>().sprite.name)
                    {
                        aut.Play();
                        // Destroying every uncovered ground removes its cover for good, and
                        // HienAnh then sees a null Ground and plays its picture animation.
                        for (int i = 0; i < ground.Length; i++)
                        {
                            if (ground[i] != null && ground[i].GetComponent<Image>().enabled == false)
                            {
                                ctr++;
                                Destroy(ground[i]);
                            }
                        }
                    }
                    else
                    {
                        // On a mismatch, the first two uncovered grounds are covered again and
                        // lastmove is set on the second. For example, with grounds 3 and 7
                        // uncovered, both are re-enabled and the loop stops at index 7.
                        for (int i = 0; i < ground.Length; i++)
                        {
                            if (ground[i] != null && ground[i].GetComponent<Image>().enabled == false)
                            {
                                ctr++;
                                ground[i].GetComponent<Image>().enabled = true;
                                if (ctr == 2)
                                {
                                    lastmove = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Both values reset only when two pictures were found; otherwise the
                    // comparison is tried again next frame.
                    baction = false;
                    ctr = 0;
                }
            }
            else if (anhSS1 != null && anhSS2 != null && anhSS3 != null)
            {
                // Three pictures match only when the second and third sprite names both equal the
                // first.
                if(anhSS1.GetComponent<Image>().sprite.name == anhSS2.GetComponent<Image>().sprite.name && anhSS1.GetComponent<Image>().sprite.name == anhSS3.GetComponent<Image>().sprite.name)
				{
                    aut.Play();
                    for (int i = 0; i < ground.Length; i++)
                    {
                        if (ground[i] != null && ground[i].GetComponent<Image>().enabled == false)
                        {
                            ctr++;
                            Destroy(ground[i]);
                        }
                    }
                }
				else
				{
                    // Works like the two-picture case, but covers up to three grounds and sets
                    // lastmove on the third.
                    for (int i = 0; i < ground.Length; i++)
                    {
                        if (ground[i] != null && ground[i].GetComponent<Image>().enabled == false)
                        {
                            ctr++;
                            ground[i].GetComponent<Image>().enabled = true;
                            if (ctr == 3)
                            {
                                lastmove = true;
                                break;
                            }
                        }
                    }
                }
                baction = false;
                ctr = 0;
            }
        }
    }

    void Update()
    {
        ganAnh();
        action();
    }

}
