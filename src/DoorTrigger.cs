/*
 * Trigger volume for a door or staircase. While the player stands inside, it hands its
 * destination, level index and open state to the player's ActivZamka, which performs the actual
 * transition.
 */
using UnityEngine;

public class DoorTrigger : MonoBehaviour {
    GameObject Player;
    public float x;
    public float y;
    public float z;
    public float yy;
    public int level;
    public bool Open;
    public string NameDveri;

    public bool Dveri=true;
    public bool Lestnica;

    // Use this for initialization
    void Start () {
        
        Player = GameObject.FindGameObjectWithTag("Player");
        // A saved value of 1 under NameDveri marks the door open; any other value keeps the
        // Inspector setting.
        if (PlayerPrefs.GetInt(NameDveri) == 1)
        {
            Open = true;
        }
    }
	
    void OnTriggerEnter(Collider other)
    {
        if(other.tag== "Player")
        {
            Player.GetComponent<ActivZamka>().x = x;
            Player.GetComponent<ActivZamka>().y = y;
            Player.GetComponent<ActivZamka>().z = z;
            Player.GetComponent<ActivZamka>().yy = yy;
            Player.GetComponent<ActivZamka>().level = level;
            Player.GetComponent<ActivZamka>().open = Open;
            // Leaving the volume clears this flag again, so ActivZamka acts only while the player
            // is inside.
            Player.GetComponent<ActivZamka>().OkoloDveri = true;
            Player.GetComponent<ActivZamka>().Dveri = Dveri;
            Player.GetComponent<ActivZamka>().Lestnica = Lestnica;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            Player.GetComponent<ActivZamka>().OkoloDveri = false;
        }
    }
}
