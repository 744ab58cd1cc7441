/*
 * At scene start, picks which floor map the player's VkljuchenieKarty uses from the player's
 * height, and points that map at the player.
 */
using UnityEngine;

public class VoborEtaztaHoll : MonoBehaviour
{
    GameObject Player;
    public GameObject MapUp;
    public GameObject MapDown;
    public GameObject Map3Etazh;



    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        

        // Below 1 selects MapDown, 1 to 7 inclusive selects MapUp, and above 7 selects Map3Etazh;
        // for example, y = 7 still selects MapUp.
        if (Player.transform.position.y<1)
        {
            Player.GetComponent<VkljuchenieKarty>().Map = MapDown;
            MapDown.GetComponent<ScriptMap>().Player = Player;

        }
        else if(Player.transform.position.y >= 1 && Player.transform.position.y <= 7f)
        {
            Player.GetComponent<VkljuchenieKarty>().Map = MapUp;
            MapUp.GetComponent<ScriptMap>().Player = Player;

        }
        else if(Player.transform.position.y > 7f)
        {
            Player.GetComponent<VkljuchenieKarty>().Map = Map3Etazh;
            Map3Etazh.GetComponent<ScriptMap>().Player = Player;
        }
    }
}
