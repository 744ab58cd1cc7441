/*
 * Handles the player's use of a door or staircase whose details a trigger volume has just copied
 * in. When the way is open, it moves and turns the player to the stored spot, loads the stored
 * level index, and plays a transition sound while a black overlay is briefly shown. When the way
 * is locked, it plays a locked sound and shows a notice. The coroutine does anything only while
 * OkoloDveri is set, so calls made away from a door do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivZamka : MonoBehaviour
{
    
    public AudioClip DoorClosedSound;

    public AudioClip OpenDoor;
    public AudioClip DoorZakryvanie;

    public AudioClip LestnicaSpusk;

    public GameObject DoorLocked;
    /// <summary>
    /// Rotation built from yy about the vertical axis only.
    /// </summary>
    public Quaternion GG;
    public bool open;
    public bool OkoloDveri;
    public GameObject Zamok;

    public float x;
    public float y;
    public float z;
    public float yy;
    public float oo;
    public int level;
    public GameObject ChernyiPerexod;

    public bool Dveri;
    public bool Lestnica;


    /// <summary>
    /// Entry point that wraps Act in a coroutine, since the timed waits below need one.
    /// </summary>
    public void StartAct()
    {
        StartCoroutine(Act());
    }

    public IEnumerator Act()
    {

        if (OkoloDveri)
        {
            if (open)
            {
                
                    gameObject.GetComponent<PodborItems>().Mini = false;
                    // The move and turn happen before the level load, with y as height and yy as
                    // heading in degrees.
                    gameObject.transform.position = new Vector3(x, y, z);
                    GG = Quaternion.Euler(0, yy, 0);
                    gameObject.transform.rotation = GG;
                    gameObject.GetComponent<PlayerController>().Obn();
                 

                Application.LoadLevel(level);

                // Dveri and Lestnica are checked separately, so if both are set the door sequence
                // runs and then the staircase one. Each branch clears OkoloDveri, so a repeat call
                // does nothing until a trigger sets it again; with neither flag set it stays set.
                if (Dveri)
                {
                    ChernyiPerexod.SetActive(true);
                    GetComponent<AudioSource>().clip = OpenDoor;
                    GetComponent<AudioSource>().Play();
                    OkoloDveri = false;
                    yield return new WaitForSeconds(0.4f);
                    // After 0.4 s the clip is swapped for the closing sound and the overlay is
                    // hidden.
                    GetComponent<AudioSource>().clip = DoorZakryvanie;
                    GetComponent<AudioSource>().Play();
                    ChernyiPerexod.SetActive(false);
                }
                if (Lestnica)
                {
                    ChernyiPerexod.SetActive(true);
                    GetComponent<AudioSource>().clip = LestnicaSpusk;
                    GetComponent<AudioSource>().Play();
                    OkoloDveri = false;

                    yield return new WaitForSeconds(0.4f);

                    ChernyiPerexod.SetActive(false);
                }
               
                
                

            }
            else
            {
               
                
                // Locked case: the notice stays up for 1.5 s.
                GetComponent<AudioSource>().clip = DoorClosedSound;
                GetComponent<AudioSource>().Play();
                DoorLocked.SetActive(true);
                yield return new WaitForSeconds(1.5f);
                DoorLocked.SetActive(false);

              
                
            }
        }

    }
}
