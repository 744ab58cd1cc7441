/*
 * While anything is inside this trigger, the player's PodborItems gets Mini set and this Messege
 * text, and exiting clears Mini.
 */
using UnityEngine;

public class VyvodMiniMessege : MonoBehaviour {

    GameObject Player;
    public string Messege;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
    }
    void OnTriggerEnter()
    {
        Player.GetComponent<PodborItems>().Mini = true;
        Player.GetComponent<PodborItems>().MiniMessege = Messege;
    }

    void OnTriggerExit()
    {
        Player.GetComponent<PodborItems>().Mini = false;
    }
}
