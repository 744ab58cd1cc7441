/*
 * When something enters its trigger, makes map the player's current map and points that map back
 * at the player.
 */
using UnityEngine;

public class PereklKartyHoll : MonoBehaviour
{
    GameObject Player;
    public GameObject map;
    

    public void OnTriggerEnter()
    {
        
        Player = GameObject.FindGameObjectWithTag("Player");
        Player.GetComponent<VkljuchenieKarty>().Map = map;
        map.GetComponent<ScriptMap>().Player = Player;
    }
}
