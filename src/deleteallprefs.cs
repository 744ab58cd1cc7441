/*
 * Erases every PlayerPrefs key at Start, including door and battery state.
 */
using UnityEngine;

public class deleteallprefs : MonoBehaviour
{

    void Start()
    {
        PlayerPrefs.DeleteAll();
    }

}
