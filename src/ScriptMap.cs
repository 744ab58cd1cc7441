/*
 * Map screen controller. It registers its map with the player's VkljuchenieKarty when Act is set,
 * centers the map view on the player, and restores the normal view on exit.
 */
using UnityEngine;

public class ScriptMap : MonoBehaviour {
    public bool Act = true;
    public GameObject Controller;
    public GameObject CanvasController;


    public GameObject Map;
    public GameObject PodMap;
    public GameObject Player;
    public GameObject Kursor;
    public GameObject Canvas;
    public GameObject Camera;
    public  bool Fogs;
   

    // Use this for initialization
    void Start () {
        if (Act)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
            Player.GetComponent<VkljuchenieKarty>().Map = Map;
        }
    }
    

    public void Poisk()
    {
        
        Canvas.SetActive(true);
        // Keeps the cursor's and the camera's own heights, copying only the player's x and z.
        Kursor.transform.position = new Vector3(Player.transform.position.x, Kursor.transform.position.y, Player.transform.position.z);
        Camera.transform.position = new Vector3(Kursor.transform.position.x, Camera.transform.position.y, Kursor.transform.position.z);
    }
    public void Exit()
    {
        // Fogs is a one-shot flag: fog is turned back on once and the flag is cleared.
        if (Fogs)
        {
            RenderSettings.fog = true;
            Fogs = false;
        }
        Canvas.SetActive(false);
        Controller.GetComponent<Camera>().enabled = true;
        CanvasController.SetActive(true);
        PodMap.SetActive(false);
    }

}
