/*
 * Each frame, the slider value sets the map camera's local z and the cursor's x and z scale; a
 * value of 300 gives scale 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZoomMap : MonoBehaviour {

    
   
    public GameObject CameraMap;
    public Slider slider;
    
    public GameObject Kursor;
    
    public void Update()
    {
        CameraMap.transform.localPosition = new Vector3(CameraMap.transform.localPosition.x, CameraMap.transform.localPosition.y, slider.value);
        
       
       
        Kursor.transform.localScale = new Vector3(slider.value / 150, Kursor.transform.localScale.y, slider.value / 150);
    }
}
