/*
 * Keeps its GameObject alive across scene loads, from Awake onward.
 */
using UnityEngine;

public class DontDestroy  : MonoBehaviour {
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

}
