/*
 * Enables a door trigger on entry, gated by saved PlayerPrefs. With "Podbor" at 1 it just enables
 * the door. With "Skolko" at 0 it also saves Podbor as 1. Otherwise it counts the player's slots
 * not named "Items1" against Skolko and shows Text when there are too few. Leaving hides Text and
 * resets the count, and with Krovat it also disables the door.
 */
using UnityEngine;

public class TriggerDoorRoomSave : MonoBehaviour {

    public GameObject TriggerDveri;
    public GameObject Text;
    int Skolko = 0;
    GameObject Player;
    PodborItems Podbor;
    public bool Krovat = false;

    void OnTriggerEnter(Collider other)
    { 
       if (PlayerPrefs.GetInt("Podbor") != 1)
        {
            if (PlayerPrefs.GetInt("Skolko") !=0 )
            {
                // Only this branch checks the Player tag; the two other branches react to any
                // collider.
                if (other.tag == "Player")
                {
                    Player = GameObject.FindGameObjectWithTag("Player");
                    Podbor = Player.GetComponent<PodborItems>();

                    // Reads exactly 20 slots, so Items must hold at least 20, and the count is
                    // cleared on exit so repeated entries don't add up.
                    for(int a = 0; a < 20; a++)
                    {
                        if (Podbor.Items[a].name != "Items1")
                            Skolko++;
                    }
                   
                    // For example, a saved 3 with 4 counted slots opens the door and saves Podbor,
                    // so later entries skip the count.
                    if (PlayerPrefs.GetInt("Skolko") <= Skolko)
                    {
                        PlayerPrefs.SetInt("Podbor", 1);
                        TriggerDveri.SetActive(true);
                    }
                    else
                        Text.SetActive(true);
                }
            }
            else
            {
                PlayerPrefs.SetInt("Podbor", 1);
                TriggerDveri.SetActive(true);
            }
        }
        else
            TriggerDveri.SetActive(true);
    }
    void OnTriggerExit(Collider other)
    {
        if (Krovat == true)
        {
            if (other.tag == "Player")
            {
                Text.SetActive(false);
                TriggerDveri.SetActive(false);
                Skolko = 0;
            }
        }
        else
        {
            if (other.tag == "Player")
            {
                Text.SetActive(false);
                Skolko = 0;
            }
        }
    }
}
