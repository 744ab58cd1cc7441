/*
 * Switches a flashlight after a delay and fades its energy back in. Act toggles Nazhal; while it
 * is set, Update counts time and calls Vkl after timeFonarikVRuku. A second Act before then clears
 * Nazhal and sets Provarka, and Update runs FonarikVRuk.StarCor instead. Switching on stores
 * Bat.Energy, zeroes it and the three lights, and Star raises the energy back while the button is
 * disabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VklVyklFonarik : MonoBehaviour {

    public GameObject Fonarik;
    public Batarejki Bat;
    float Zarjad;
    public GameObject Fonarik1, Fonarik2, Fonarik3;
    public FonarikVRuke FonarikVRuk;
    public float timeFonarikVRuku = 0.5f;
    /// <summary>
    /// Seconds that Nazhal has been set, reset when Vkl runs or when Provarka is handled.
    /// </summary>
    public float time;
    public bool Nazhal;
    public bool Provarka;

    public void StartStar()
    {
        StartCoroutine(Star());
    }

    public void Act()
    {
        if(Nazhal == false)
        {
            Nazhal = true;          
        }
        else
        {
            Nazhal = false;
            Provarka = true;
        }
    }

    void Update()
    {
        if (Nazhal == true)
        {
            time += Time.deltaTime;
            // With the default 0.5, Vkl runs about half a second after Nazhal is set.
            if (time > timeFonarikVRuku)
            {
                Vkl();
                time = 0;
                Nazhal = false;
            }
        }

        // Act does not clear time, so it still holds how long Nazhal was set when this is checked.
        if (Provarka == true && time < timeFonarikVRuku)
        {
            Provarka = false;
            time = 0;
            FonarikVRuk.StarCor();
        }
    }

    public void Vkl()
    {
        // While FonarikVRuk.Activno is true, Vkl neither switches the light on nor off.
        if (FonarikVRuk.Activno == false)
        {
            if (Fonarik.activeInHierarchy == false)
            {
                // Stores the current energy and restarts from 0 so the light fades back up to it.
                // The button is locked during the fade so it cannot reset Zarjad.
                Zarjad = Bat.Energy;
                Bat.Energy = 0;
                Fonarik1.GetComponent<Light>().intensity = 0;
                Fonarik2.GetComponent<Light>().intensity = 0;
                Fonarik3.GetComponent<Light>().intensity = 0;
                Fonarik.SetActive(true);
                gameObject.GetComponent<Button>().enabled = false;
                StartStar();
            }
            else
                Fonarik.SetActive(false);
        }
    }

    /// <summary>
    /// Same switch-on as Vkl, but without the Activno check, and it never switches the light off.
    /// </summary>
    public void VklPriVzjatii()
    {
        if (Fonarik.activeInHierarchy == false)
        {
            Zarjad = Bat.Energy;
            Bat.Energy = 0;
            Fonarik1.GetComponent<Light>().intensity = 0;
            Fonarik2.GetComponent<Light>().intensity = 0;
            Fonarik3.GetComponent<Light>().intensity = 0;
            Fonarik.SetActive(true);
            gameObject.GetComponent<Button>().enabled = false;
            StartStar();
        }
    }

    public IEnumerator Star()
    {
        // Adds 0.01 about every 0.01 s until the stored level is reached, never past it. For
        // example, 0.5 takes about 50 steps.
        Bat.Energy += Mathf.Clamp(Zarjad - Bat.Energy, 0, 0.01f);
        yield return new WaitForSeconds(0.01f);

        // Each step starts a new coroutine, and a stored Zarjad of 0 re-enables the button after
        // one step.
        if(Bat.Energy < Zarjad)
        {
            StartStar();
        }
        else
            gameObject.GetComponent<Button>().enabled = true;
    }
}
