/*
 * Tells the player's ActivZamka which lock is in reach: entering the trigger assigns Zamok, and
 * leaving clears it. Player is found once by tag in Start and must carry ActivZamka.
 */
using UnityEngine;

public class OtpravlenieDannyxOZamke : MonoBehaviour
{
    private GameObject Player;
    private GameObject GameController;
    public GameObject Zamok;
    public GameObject ButtonExit;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        GameController = GameObject.FindGameObjectWithTag("GameController");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
            {
                Player.GetComponent<ActivZamka>().Zamok = Zamok;
                
            }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Player.GetComponent<ActivZamka>().Zamok = null;
             
        }
    }


}
