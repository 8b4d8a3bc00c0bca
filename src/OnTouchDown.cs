/*
 * Shows a banner while this object exists and turns screen touches into mouse messages. Each
 * frame, every touch casts a ray from the main camera. The collider it hits receives OnMouseDown
 * when the touch begins, OnMouseDrag while it moves and OnMouseUp when it ends, so OnMouseDown and
 * OnMouseDrag handlers such as those of Click and ChuyenCanh also react to touch.
 */
using UnityEngine;

public class OnTouchDown : MonoBehaviour {

    void Start()
    {
        AdmobControl.instance.RequestBanner();
        AdmobControl.instance.ShowBanner();
    }

    void Update()
    {
        RaycastHit hit = new RaycastHit ();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch (i).phase.Equals (TouchPhase.Began))
            {
                // Construct a ray from the current touch coordinates
                Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
                if (Physics.Raycast (ray, out hit))
                {
                    // SendMessage requires a receiver by default, so an object that is hit but has
                    // no such method logs an error.
                    hit.transform.gameObject.SendMessage ("OnMouseDown");
                }
            }
            if (Input.GetTouch (i).phase.Equals (TouchPhase.Moved))
            {
                // Construct a ray from the current touch coordinates
                Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
                if (Physics.Raycast (ray, out hit))
                {
                    hit.transform.gameObject.SendMessage ("OnMouseDrag");
                }
            }
            if (Input.GetTouch (i).phase.Equals (TouchPhase.Ended))
            {
                // Construct a ray from the current touch coordinates
                Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (i).position);
                if (Physics.Raycast (ray, out hit))
                {
                    hit.transform.gameObject.SendMessage ("OnMouseUp");
                }
            }
        }
    }


    /// <summary>
    /// Hiding and destroying the banner here ties its lifetime to this object.
    /// </summary>
    void OnDestroy()
    {
        AdmobControl.instance.HideBanner();
        AdmobControl.instance.BannerClean();
    }
}
