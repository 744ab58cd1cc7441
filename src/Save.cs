/*
 * Sets "Save" to 1 and marks the item in each inventory slot not named "Items1" as saved through
 * its SavaNaPremdete. It also turns Batarejka1 to Batarejka29 values of 3 or 4 into 5.
 */
using UnityEngine;

public class Save : MonoBehaviour
{
    PodborItems Podbor;
    public  void Saves() {
        PlayerPrefs.SetInt("Save", 1);
        Podbor = GameObject.FindGameObjectWithTag("Player").GetComponent<PodborItems>();
        for (int i = 0; i < 20; i++) {
            // Slots still named Items1 are skipped and need no SavaNaPremdete component.
            if (Podbor.Items[i].name != "Items1") {
                Podbor.Items[i].GetComponent<SavaNaPremdete>().Act();
            }

        }
        for (int i = 1; i < 30; i++) {
            if (PlayerPrefs.GetInt("Batarejka" + i) == 4 || PlayerPrefs.GetInt("Batarejka" + i) == 3)
            {
                PlayerPrefs.SetInt("Batarejka" + i, 5);
            }
        }
    }
}
