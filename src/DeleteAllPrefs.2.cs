/*
 * Erases every PlayerPrefs key and resets the menu so Continue is disabled and dimmed to alpha 50,
 * while Start is enabled at alpha 114.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeleteAllPrefs : MonoBehaviour {

    public GameObject ButtonStart;
    public GameObject ButtonContinue;

    public void Act()
    {
        ButtonContinue.GetComponent<Button>().enabled = false;
        ButtonContinue.GetComponent<Image>().color = new Color32(52, 52, 52, 50);
        ButtonStart.GetComponent<Button>().enabled = true;
        ButtonStart.GetComponent<Image>().color = new Color32(52, 52, 52, 114);
        PlayerPrefs.DeleteAll();
    }
}
