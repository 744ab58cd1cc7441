/*
 * Act shows the backdrop and buttons, disables the scroll bar and fades img up from alpha 0 in
 * steps of 3.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VklFonExit : MonoBehaviour {

    public GameObject Fon;
    public GameObject Buttons;
    public GameObject Scroll;
    public Image img;
    byte Alfa = 0;

    public void StartStar()
    {
        StartCoroutine(Star());
    }

    public void Act()
    {
        img.color = new Color32(35, 35, 35, 0);
       Fon.SetActive(true);
        Buttons.SetActive(true);
        StartStar();
        Scroll.GetComponent<ScrollBar>().enabled = false;
    }

    public IEnumerator Star()
    {
        // Alfa is a byte: from 0 it reaches 201 after 67 steps, stops before it can overflow and
        // resets to 0 for the next Act.
        if(Alfa < 200)
        {
            Alfa += 3;
            img.color = new Color32(35, 35, 35, Alfa);
            yield return new WaitForSeconds(0.001f);
            StartStar();
        }
        else
        {
            Alfa = 0;
            StopCoroutine(Star());
        }
    }
}
