/*
 * Shrinks this Image by 3 units in each dimension about every 0.01 s while its width is above 150.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UmenshenieIkinki : MonoBehaviour {

    Image ImageUmen;

	void Start () {
        ImageUmen = gameObject.GetComponent<Image>();
    }

    public void StartAct()
    {
        StartCoroutine(Act());
    }

    public IEnumerator Act()
    {
        if (ImageUmen.rectTransform.sizeDelta.x > 150)
        {
            // Each step starts a fresh coroutine, so a width of 160 shrinks 4 times and ends at
            // 148.
            ImageUmen.rectTransform.sizeDelta = new Vector2(ImageUmen.rectTransform.sizeDelta.x - 3f, ImageUmen.rectTransform.sizeDelta.y - 3f);
            yield return new WaitForSeconds(0.01f);
            StartAct();
        }
    }
}
