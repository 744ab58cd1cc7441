/*
 * Runs the transition from the start menu into play. StartAct reparents the camera under Parent,
 * disables the three menu buttons, sets the Start pref, and starts both the fog coroutine and the
 * FixedUpdate blend that eases the camera into place and fades the buttons. When the camera's
 * local rotation matches Parent's, Star spawns the saved objects, the player canvas replaces the
 * menu and CameraStena is enabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LoadGame : MonoBehaviour
{
    public GameObject[] Object;
    public string[] Name;
    public float Otx;
    public float Dox;
    public float Oty;
    public float Doy;
    public int Skolko = 0;
    public GameObject Parent;
    public GameObject Camera;
    public GameObject CanvasPlayer;
    public bool Vrash = false;
    public GameObject Button1;
    public GameObject Button2;
    public GameObject Button3;
    private Image image1, image2, image3;
    public Text text1, text2, text3;
    public GameObject CanvasStartMenu;

    public void StartTuman()
    {
        StartCoroutine(Tuman());
    }

    public void StartAct()            
    {
        Camera.transform.parent = Parent.transform;
        Button1.GetComponent<Button>().enabled = false;
        Button2.GetComponent<Button>().enabled = false;
        Button3.GetComponent<Button>().enabled = false;
        // The Image references are fetched here because FixedUpdate reads them as soon as Vrash is
        // set.
        image1 = Button1.GetComponent<Image>();
        image2 = Button2.GetComponent<Image>();
        image3 = Button3.GetComponent<Image>();
        PlayerPrefs.SetInt("Start", 1);
        Vrash = true;        
        StartTuman();         
    }

    void FixedUpdate()
    {
        if(Vrash == true)
            {
                Camera.transform.localRotation = Quaternion.Lerp(Camera.transform.localRotation, Parent.transform.localRotation, 0.015f);
                Camera.transform.localPosition = Vector3.Lerp(Camera.transform.localPosition, new Vector3(0, 2.65f, -22), 0.01f);

                image1.color = Color32.Lerp(image1.color, new Color32(52, 52, 52, 0), 0.01f);
                image2.color = Color32.Lerp(image2.color, new Color32(52, 52, 52, 0), 0.01f);
                image3.color = Color32.Lerp(image3.color, new Color32(52, 52, 52, 0), 0.01f);
                text1.color = Color32.Lerp(text1.color, new Color32(0, 0, 0, 0), 0.01f);
                text2.color = Color32.Lerp(text2.color, new Color32(0, 0, 0, 0), 0.01f);
                text3.color = Color32.Lerp(text3.color, new Color32(0, 0, 0, 0), 0.01f);

                // Unity's quaternion equality tolerates tiny differences, so the 0.015 rotation
                // lerp can pass this test while the position lerp may still be short of its
                // target.
                if(Camera.transform.localRotation == Parent.transform.localRotation)
                {                        
                    Star();
                    Vrash = false;
                    CanvasPlayer.SetActive(true);
                    CanvasStartMenu.SetActive(false);
                    Parent.GetComponent<CameraStena>().enabled = true;                      
                 }
             }
    }

    public void Star()
    {
        // Walks exactly 30 entries, so Name and Object need at least 30 elements. Each name whose
        // pref is 2 spawns its object 10 units up, at a random x between Otx and Dox and z between
        // Oty and Doy, and Skolko counts the spawns and is saved.
        for(int i = 0; i < 30; i++)
        {
            
                if(PlayerPrefs.GetInt(Name[i])==2)
                {
                Instantiate(Object[i],new Vector3(Random.Range(Otx, Dox), 10.0f, Random.Range(Oty, Doy)), Quaternion.identity);                   
                Skolko = Skolko + 1;
                PlayerPrefs.SetInt("Skolko", Skolko);
                }           
            
        }
    }

    public IEnumerator Tuman()
    {
        // Start distance falls 0.2 per 0.02 s step until it is at most -14. End distance drops 0.1
        // per step only while above 14, so it stops moving once the start reaches its limit.
        if (RenderSettings.fogStartDistance > -14)
        {
            RenderSettings.fogStartDistance = RenderSettings.fogStartDistance - 0.2f;
            yield return new WaitForSeconds(0.02f);
            StartTuman();         
            }   
        if (RenderSettings.fogEndDistance > 14)
        {
            RenderSettings.fogEndDistance = RenderSettings.fogEndDistance - 0.1f;
             }
    }

    

}
