/*
 * Toggles a message over a fading backdrop. When Messege is hidden, Act shows ParentTwo at alpha
 * 0, disables the scroll bar, and Podnim raises alpha by 10 per step before showing Messege.
 * Otherwise Messege hides at once, the scroll bar is re-enabled, and Opusk fades the backdrop out
 * before hiding ParentTwo.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VyvodMessege : MonoBehaviour {

    public GameObject Messege;
    public GameObject ParentTwo;
    public GameObject Scroll;
    public GameObject MessegeTwo;
    public bool Yes = false;

    public void StartPodnim()
    {
        StartCoroutine(Podnim());
    }

    public void StartOpusk()
    {
        StartCoroutine(Opusk());
    }

    /// <summary>
    /// With Yes set, MessegeTwo's component gets this backdrop and scroll bar, so both messages
    /// share them.
    /// </summary>
    void Start()
    {
        if(Yes == true)
        {
            MessegeTwo.GetComponent<VyvodMessege>().ParentTwo = ParentTwo;
            MessegeTwo.GetComponent<VyvodMessege>().Scroll = Scroll;
        }
    }

    public void Act()
    {
        if (Messege.activeInHierarchy == false)
        {
            ParentTwo.SetActive(true);
            ParentTwo.GetComponent<Image>().color = new Color32(35, 35, 35, 0);
            StartPodnim();
            Scroll.GetComponent<ScrollBar>().enabled = false;
        }
        else
        {
            StartOpusk();
            Messege.SetActive(false);
            Scroll.GetComponent<ScrollBar>().enabled = true;
        }
    }

    public IEnumerator Podnim()
    {
        Color32 Alfa = ParentTwo.GetComponent<Image>().color;
        // From 0, alpha hits exactly 200 after 20 steps and Messege appears.
        if (Alfa.a < 200)
        {
            Alfa.a += 10;
            ParentTwo.GetComponent<Image>().color = Alfa;
            yield return new WaitForSeconds(0.001f);
            StartPodnim();
        }
        else
            Messege.SetActive(true);
    }

    public IEnumerator Opusk()
    {
        Color32 Alfa = ParentTwo.GetComponent<Image>().color;
        // From 200, alpha reaches 0 after 20 steps and ParentTwo is hidden.
        if (Alfa.a > 1)
        {
            Alfa.a -= 10;
            ParentTwo.GetComponent<Image>().color = Alfa;
            yield return new WaitForSeconds(0.001f);
            StartOpusk();
        }
        else
            ParentTwo.SetActive(false);
    }
}
