/*
 * Counts the remaining ground covers each frame into soSao, which Sao2 and Sao3 also read. With
 * four covers left in two mode, or six otherwise, it fires the first star's trigger, and sao1
 * records the scene's build index for GetSao.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sao1 : MonoBehaviour {

    private CheckAnh checkAnh;
    public int soSao;
    private Animator AnimSao1;
    private Anh anh;

    public static int sao1;

    void Awake()
    {
        anh = GameObject.FindGameObjectWithTag("GameController").GetComponent<Anh>();
        AnimSao1 = GetComponent<Animator>();
        checkAnh = GameObject.FindGameObjectWithTag("GameController").GetComponent<CheckAnh>();
    }

    void Update()
    {
        // soSao is recounted from zero every frame, because destroyed grounds read as null.
        soSao = 0;
        for(int i = 0; i < checkAnh.ground.Length; i++)
		{
			if (checkAnh.ground[i] != null)
			{
                soSao++;
            }
		}
        if(anh.hai == true)
		{
            if(soSao == 4)
			{
                AnimSao1.SetTrigger("sao1");
                sao1 = SceneManager.GetActiveScene().buildIndex;
			}
		}
		else
		{
            if (soSao == 6)
            {
                AnimSao1.SetTrigger("sao1");
                sao1 = SceneManager.GetActiveScene().buildIndex;
            }
        }
    }

    
}
