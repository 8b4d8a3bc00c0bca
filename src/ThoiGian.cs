/*
 * Runs the level timer and decides the result. Once Readi sets tg, the slider drains by the
 * elapsed seconds; at zero, DiChuyen.ctr becomes -1, so no new group is counted. sodem counts the
 * pictures not yet revealed: with time left, zero means a win, and after time runs out, three or
 * fewer still win while more lose.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ThoiGian : MonoBehaviour {

    public Slider thoiGian;
    private Anh anh;
    public static int sodem;
    private Animator animThang;
    private Animator animThua;
    private Readi readi;
    public static int soLevel;
    private DiChuyen diChuyen;

    void Awake()
    {
        diChuyen = GetComponent<DiChuyen>();
        readi = GameObject.FindGameObjectWithTag("Ready").GetComponent<Readi>();
        animThang = GameObject.FindGameObjectWithTag("Thang").GetComponent<Animator>();
        animThua = GameObject.FindGameObjectWithTag("Thua").GetComponent<Animator>();
        anh = GetComponent<Anh>();
    }

    void Update()
    {
        if (readi.tg)
        {
            thoiGian.value -= Time.deltaTime;
        }
        if (thoiGian.value <= 0)
        {
            diChuyen.ctr = -1;
        }
		sodem = 0;
        for(int i = 0; i < anh.hinhAnh.Length; i++)
		{
            // A picture counts as unrevealed until HienAnh sets animanh after its cover is
            // destroyed.
            if(anh.hinhAnh[i] != null && anh.hinhAnh[i].GetComponent<HienAnh>().animanh == false)
			{
                sodem++;
			}
		}
        if (thoiGian.value > 0)
        {
            if(sodem == 0)
			{
                animThang.SetTrigger("thang");
                soLevel = SceneManager.GetActiveScene().buildIndex;
            }
        }
        else
        {
            if(sodem <= 3)
			{
                animThang.SetTrigger("thang");
                soLevel = SceneManager.GetActiveScene().buildIndex;
            }
            else
            {
                animThua.SetTrigger("thua");
            }
            
        }
    }
}
