using UnityEngine;

public class ffff : MonoBehaviour
{
    public int PP;
    

    // Update is called once per frame
    void Update()
    {
        // Reads the "Start" key every frame, so PP always mirrors the stored value; a missing key
        // reads as 0.
        PP = PlayerPrefs.GetInt("Start");
    }
}
