/*
 * Plays the AudioSource on the object tagged SoundClick, found once at Start, on each Clicks call.
 */
using UnityEngine;

public class ZvukKlikaPredmety : MonoBehaviour {
    GameObject Click;
    void Start()
    {
        Click = GameObject.FindGameObjectWithTag("SoundClick");
    }

    public void Clicks()
    {
        Click.GetComponent<AudioSource>().Play();
    }
}
