/*
 * Shows this picture only while its Ground cover is disabled. Once the cover is destroyed, the
 * picture animates and sets animanh, which ThoiGian counts. lmove raises CheckAnh.lastmove, and
 * Des destroys this picture.
 */
using UnityEngine;
using UnityEngine.UI;

public class HienAnh : MonoBehaviour
{
    public GameObject Ground;
    private Animator animAnh;
    private CheckAnh checkAnh;
    public bool animanh;

	private void Awake()
	{
        checkAnh = GameObject.FindGameObjectWithTag("GameController").GetComponent<CheckAnh>();
        animAnh = GetComponent<Animator>();
        GetComponent<Image>().enabled = false;
    }

	private void Update()
	{
        // Ground becomes null after CheckAnh destroys it on a match; the trigger is then set again
        // on every frame.
        if (Ground == null)
        {
            animAnh.enabled = true;
            animAnh.SetTrigger("anh");
            animanh = true;
        }
        else
        {
            if (Ground.GetComponent<Image>().enabled == false)
            {
                GetComponent<Image>().enabled = true;
            }
            else
            {
                GetComponent<Image>().enabled = false;
            }
        }
    }

    public void lmove()
	{
        checkAnh.lastmove = true;
    }

    public void Des()
	{
        Destroy(gameObject);
    }
}
