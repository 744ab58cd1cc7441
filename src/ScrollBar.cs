/*
 * Drives a swiped inventory strip and enlarges the icon under its origin. A one-finger drag in the
 * middle third of the screen moves Scroll, scaled by 7 and clamped to -2000 to 1800. On release
 * the strip snaps to a multiple of 200 over 0.3 s. Act then, after 0.4 s, tells every other active
 * icon to shrink. Afterwards c re-enables the search for the icon within 100 units of -Scroll.x,
 * which Uvelichenie grows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ScrollBar : MonoBehaviour
{
    /// <summary>
    /// Finger x of this frame and of the previous frame.
    /// </summary>
    public float x;
    public float xx;
    public float xxx;
    public float OgrX;
    public int Pritjazhenie;
    public GameObject Scroll;
    public bool Prit;
    public bool a;
    public bool b;
    public bool c = true;
    /// <summary>
    /// Strip icons indexed 0 to 19, written by PodborItems.
    /// </summary>
    public GameObject[] Object;
    public GameObject Uvel;
    public Image ImageUvel;
    float ScrollX;
    /// <summary>
    /// Remaining snap time in seconds.
    /// </summary>
    float Times = 0.3f;
    public void StartAct() {
        StartCoroutine(Act());
    }
    public void StartUvel()
    {
        StartCoroutine(Uvelichenie());
    }
    void Update()
    {
        // xxx holds this frame's drag alone, so a resting finger does not keep the strip sliding.
        xxx = 0;
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // A touch starts tracking only inside the middle third of the screen height. Moves
                // are also ignored in the right seventh of the width.
                if (Input.GetTouch(0).position.y < Screen.height - (Screen.height / 3))
                {
                    if (Input.GetTouch(0).position.y > (Screen.height / 3))
                    {
                        x = Input.GetTouch(0).position.x;
                        xx = x;
                    }
                }
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (Input.GetTouch(0).position.y < Screen.height - (Screen.height / 3))
                {
                    if (Input.GetTouch(0).position.y > (Screen.height / 3))
                    {
                        if (Input.GetTouch(0).position.x < Screen.width - (Screen.width / 7))
                        {
                            x = Input.GetTouch(0).position.x;
                            // This frame's drag in pixels.
                            xxx = x - xx;
                            xx = x;
                        }
                    }
                }
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                xxx = 0;
                // Scanning from -2000 in steps of 100 finds the P with P < x < P + 100. For x =
                // -350 the hit is P = -400, a multiple of 200, so a snaps to the incremented P
                // minus 100, which is -400. For x = -250 the hit is -300, so b snaps to the
                // incremented -200. An x lying exactly on a multiple of 100 sets neither.
                Pritjazhenie = -2000;
                while (Pritjazhenie < Scroll.transform.localPosition.x)
                {
                    if (Pritjazhenie+100 > Scroll.transform.localPosition.x && Pritjazhenie % 200 == 0)
                    {
                        StartAct();
                        a = true;
                        Times = 0.3f;
                    }
                    else if (Pritjazhenie+100 > Scroll.transform.localPosition.x)
                    {
                        StartAct();
                        b = true;
                        Times = 0.3f;
                    }
                    Pritjazhenie += 100;
                }
            }
        }
        // The drag is multiplied by 7, and lerping 10% of the way each frame smooths the motion.
        OgrX = Mathf.Clamp(Scroll.transform.localPosition.x + (xxx*7), -2000, 1800);
        if (Prit == false) {
            Scroll.transform.localPosition = Vector3.Lerp(Scroll.transform.localPosition, new Vector3(OgrX, Scroll.transform.localPosition.y, Scroll.transform.localPosition.z), 0.1f);
        }
        if (a == true) {
            Scroll.transform.localPosition = Vector3.Lerp(Scroll.transform.localPosition, new Vector3(Pritjazhenie -100, Scroll.transform.localPosition.y, Scroll.transform.localPosition.z), 0.1f);
            if (Times > 0){
                Times -= Time.deltaTime;
            }
            else {
                a = false;
                c = true;
                Prit = false;
            }
        }
        if (b == true)
        {
            Scroll.transform.localPosition = Vector3.Lerp(Scroll.transform.localPosition, new Vector3(Pritjazhenie, Scroll.transform.localPosition.y, Scroll.transform.localPosition.z), 0.1f);
            if (Times > 0)
            {
                Times -= Time.deltaTime;
            }
            else
            {
                b = false;
                c = true;
                Prit = false;
            }
        }
        // c stays true until an icon is found and is set again after each snap. The match is an
        // icon whose local x lies within 100 of -ScrollX.
        if (c == true) {
            for (int i = 0; i < 20; i++)
            {
                ScrollX = Scroll.transform.localPosition.x;
                if (ScrollX <= 0)
                {
                    if (Object[i] != null)
                    {
                        if (Object[i].transform.localPosition.x + 100 > -ScrollX)
                        {
                            if (Object[i].transform.localPosition.x - 100 < -ScrollX)
                            {
                                Uvel = Object[i];
                                c = false;
                                StartUvel();
                            }
                        }
                    }
                }
                else if(ScrollX > 0)
                {
                    if (Object[i] != null)
                    {
                        if (Object[i].transform.localPosition.x + 100 > -ScrollX)
                        {
                            if (Object[i].transform.localPosition.x - 100 < -ScrollX)
                            {
                                Uvel = Object[i];
                                c = false;
                                StartUvel();
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Adds 3 to width and height every 0.01 s until the width reaches at least 225; from a width
    /// of 180 that takes 15 steps.
    /// </summary>
    public IEnumerator Uvelichenie() {
        ImageUvel = Uvel.GetComponent<Image>();
        if (ImageUvel.rectTransform.sizeDelta.x < 225) {
            ImageUvel.rectTransform.sizeDelta = new Vector2(ImageUvel.rectTransform.sizeDelta.x + 3, ImageUvel.rectTransform.sizeDelta.y + 3);
            yield return new WaitForSeconds(0.01f);
            StartUvel();
        }
    }
    /// <summary>
    /// After 0.4 s, every active icon other than Uvel is told to shrink. Each entry needs an
    /// UmenshenieIkinki component.
    /// </summary>
    public IEnumerator Act() {
        yield return new WaitForSeconds(0.4f);
        for (int i1 = 0; i1 < 20; i1++)
        {
            if (Object[i1] != Uvel && Object[i1].activeInHierarchy == true)
            {
                Object[i1].GetComponent<UmenshenieIkinki>().StartAct();
            }
        }
    }
}
