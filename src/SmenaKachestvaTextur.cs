/*
 * Sets texture quality from three buttons and fades the chosen button up while dimming the others.
 * Each public method sets QualitySettings.masterTextureLimit, where 0 keeps full-size textures and
 * each step above it halves them. It also starts a coroutine that moves alpha values in steps of 3
 * every 0.01 s, with UI clicks blocked until the fade ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class SmenaKachestvaTextur : MonoBehaviour
{
    public Image ButtonL;
    public Image ButtonM;
    public Image ButtonH;
    public Text TH;
    public Text TM;
    public Text TL;
    public GameObject Canvas;
    /// <summary>
    /// Current alphas of the three buttons. The selected one rises to just above 250 and the others
    /// fall to about 50.
    /// </summary>
    public byte H = 250;
    public byte M = 50;
    public byte L = 50;

    public void Low()
    {
        StartCoroutine(ActLow());
        QualitySettings.masterTextureLimit = 2;
    }
    public void Medium()
    {
        StartCoroutine(ActMedium());
        QualitySettings.masterTextureLimit = 1;
    }
    public void High()
    {
        StartCoroutine(ActHigh());
        QualitySettings.masterTextureLimit = 0;
    }
    /// <summary>
    /// From 50, L needs 67 steps to pass 250 and stops at 251, taking at least 0.67 s. The others
    /// fall by 3 while above 50, so 251 ends at 50, and the values stay within byte range.
    /// </summary>
    public IEnumerator ActLow() {
        if (L < 250)
        {
            // Disabling the canvas raycaster blocks clicks, so another quality button cannot start
            // a competing fade.
            Canvas.GetComponent<GraphicRaycaster>().enabled = false;
            L += 3;
            ButtonL.color = new Color32(67, 67, 67, L);
            TL.color = new Color32(0, 0, 0, L);
            if (M > 50)
            {
                M -= 3;
                ButtonM.color = new Color32(67, 67, 67, M);
                TM.color = new Color32(0, 0, 0, M);
            }
            if (H > 50)
            {
                H -= 3;
                ButtonH.color = new Color32(67, 67, 67, H);
                TH.color = new Color32(0, 0, 0, H);
            }
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(ActLow());
        }
        else
        {
            StopCoroutine(ActLow());
            // Clicks are allowed again only once the selected alpha has reached its top.
            Canvas.GetComponent<GraphicRaycaster>().enabled = true;
        }
    }
    public IEnumerator ActMedium()
    {
        if (M < 250)
        {
            Canvas.GetComponent<GraphicRaycaster>().enabled = false;
            M += 3;
            ButtonM.color = new Color32(67, 67, 67, M);
            TM.color = new Color32(0, 0, 0, M);
            if (L > 50)
            {
                L -= 3;
                ButtonL.color = new Color32(67, 67, 67, L);
                TL.color = new Color32(0, 0, 0, L);
            }
            if (H > 50)
            {
                H -= 3;
                ButtonH.color = new Color32(67, 67, 67, H);
                TH.color = new Color32(0, 0, 0, H);
            }
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(ActMedium());
        }
        else
        {
            StopCoroutine(ActMedium());
            Canvas.GetComponent<GraphicRaycaster>().enabled = true;
        }
    }
    public IEnumerator ActHigh()
    {
        if (H < 250)
        {
            Canvas.GetComponent<GraphicRaycaster>().enabled = false;
            H += 3;
            ButtonH.color = new Color32(67, 67, 67, H);
            TH.color = new Color32(0, 0, 0, H);
            if (M > 50)
            {
                M -= 3;
                ButtonM.color = new Color32(67, 67, 67, M);
                TM.color = new Color32(0, 0, 0, M);
            }
            if (L > 50)
            {
                L -= 3;
                ButtonL.color = new Color32(67, 67, 67, L);
                TL.color = new Color32(0, 0, 0, L);
            }
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(ActHigh());
        }
        else
        {
            StopCoroutine(ActHigh());
            Canvas.GetComponent<GraphicRaycaster>().enabled = true;
        }
    }
}
