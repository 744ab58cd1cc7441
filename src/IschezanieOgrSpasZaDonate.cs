/*
 * Hides GO once x seconds run out or when Otkl is called, and y keeps the starting x so each hide
 * restarts the countdown.
 */
using UnityEngine;

public class IschezanieOgrSpasZaDonate : MonoBehaviour {

    public float x;
    public float y;
    public GameObject GO;

    void Start()
    {
        y = x;
    }

    public void Otkl()
    {
        x = y;
        GO.SetActive(false);
    }

    void Update()
    {
        x -= Time.deltaTime;
        if(x < 0)
        {
            x = y;
            GO.SetActive(false);
        }
    }
}
