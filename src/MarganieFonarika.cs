/*
 * Makes a light flicker by drawing a new intensity from Ia to Ix and a new range from Ra to Rx
 * each frame.
 */
using UnityEngine;

public class MarganieFonarika : MonoBehaviour
{
    public Light Svet;
    public float Ra;
    public float Rx;
    public float Ia;
    public float Ix;

    void Start()
    {
        Svet = GetComponent<Light>();
    }

    void Update()
    {
        Svet.intensity = Random.Range(Ia, Ix);
        Svet.range = Random.Range(Ra, Rx);
    }
}
