/*
 * Writes 2 under Name in PlayerPrefs, marking that pickup as saved.
 */
using UnityEngine;

public class SavaNaPremdete : MonoBehaviour
{
    public string Name;
    public void Act() {
        PlayerPrefs.SetInt(Name, 2);
    }
}
