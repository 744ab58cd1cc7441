/*
 * Switches between two control options shown as a pair of buttons and cross-fades them. StarYes or
 * StarNo sets Joy.Povorot, blocks canvas input and starts a coroutine. Every 0.01 s that coroutine
 * moves alpha Y up and N down by 3, or the reverse, and recolours the buttons and labels. It turns
 * input back on when Y reaches its bound.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PerekljuchenieUpravlenija : MonoBehaviour
{
    public Image Button1;
    public Image Button2;
    public byte Y;
    public byte N;
    public Text Tex1;
    public Text Tex2;
    public Joystick Joy;
    public GameObject Canvas;

    void Start()
    {
        // Y and N hold alphas as 0-255 bytes; in Yes, a Y of 50 needs 67 steps of 3 to reach 251
        // and stop.
        Y = (byte)(Button1.color.a * 255);
        N = (byte)(Button2.color.a * 255);

    }

    public void StarYes()
    {
        Canvas.GetComponent<GraphicRaycaster>().enabled = false;
        Joy.Povorot = true;
        StartCoroutine(Yes());
    }

    public void StarNo()
    {
        Canvas.GetComponent<GraphicRaycaster>().enabled = false;
        Joy.Povorot = false;
        StartCoroutine(No());
    }

    public IEnumerator Yes()
    {
        if(Y<250)
            {
                Y += 3;
                N -= 3;
                Button1.color = new Color32(67, 67, 67, Y);
                Button2.color = new Color32(67, 67, 67, N);
                Tex1.color = new Color32(0, 0, 0, Y);
                Tex2.color = new Color32(0, 0, 0, N);
                yield return new WaitForSeconds(0.01f);
                StartCoroutine(Yes());
            }
        else
            {
                StopCoroutine(Yes());
                Canvas.GetComponent<GraphicRaycaster>().enabled = true;
            }
    }

    public IEnumerator No()
    {
        if (Y > 50)
        {
            Y -= 3;
            N += 3;
            Button1.color = new Color32(67, 67, 67, Y);
            Button2.color = new Color32(67, 67, 67, N);
            Tex1.color = new Color32(0, 0, 0, Y);
            Tex2.color = new Color32(0, 0, 0, N);
            yield return new WaitForSeconds(0.01f);
            // No restarts through StarNo, so each step also disables the raycaster again and
            // reassigns Povorot.
            StarNo();
        }
        else
        {
            Canvas.GetComponent<GraphicRaycaster>().enabled = true;
            StopCoroutine(No());
        }
    }

}
