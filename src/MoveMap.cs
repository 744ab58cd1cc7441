using UnityEngine.EventSystems;
using UnityEngine;

using UnityEngine.UI;

public class MoveMap : MonoBehaviour
{
    public float x;
    public float y;
    public float xx;
    public float yy;
    public float xxx;
    public float yyy;

    
    
    public GameObject Left;
    public GameObject Right;
    public GameObject Up;
    public GameObject Botton;
    public float OgrX;
    public float OgrY;
    public GameObject Camera;
    public Slider Sliders;


    void Update () {
        

        // Only single-finger drags pan the map: the xxx/yyy delta holds this frame's movement
        // alone, so a resting finger, one in the slider strip or two fingers leave the map still.
        xxx = 0;
        yyy = 0;
        if (Input.touchCount == 1) { // user is touching the screen with a single touch
            if (Input.GetTouch(0).phase == TouchPhase.Began) { // check for the first touch
               
                // The rightmost seventh of the screen is kept for the zoom slider, so touches
                // there do not start a pan.
                if (Input.GetTouch(0).position.x < Screen.width-(Screen.width / 7))
                {
                    x = Input.GetTouch(0).position.x;
                    y = Input.GetTouch(0).position.y;
                    xx = x;
                    yy = y;
                }
                else
                {
                    // A touch that begins in the slider strip pins the start point to the strip
                    // edge at the touch's height, so a later drag measures its delta from there.
                    x = Screen.width-(Screen.width / 7);
                    xx = x;
                    yy = Input.GetTouch(0).position.y;
                }
            } else if (Input.GetTouch(0).phase == TouchPhase.Moved) { // check for the finger being moved
                
                if (Input.GetTouch(0).position.x < Screen.width - (Screen.width / 7))
                {
                    x = Input.GetTouch(0).position.x;
                    y = Input.GetTouch(0).position.y;


                    // xxx and yyy hold the per-frame finger movement in pixels, e.g. moving from
                    // 300 to 320 gives xxx = 20.
                    xxx = x - xx;
                    xx = x;
                    yyy = y - yy;
                    yy = y;
                }
            } else if (Input.GetTouch(0).phase == TouchPhase.Ended) { // check if the finger is removed from the screen
                // Zeroing the deltas on release stops the map drifting after the finger lifts.
                xxx = 0;
                yyy = 0;
            }
        }

       
        // Right and Left bound the camera on x with Right as the lower limit; yyy is subtracted so
        // a drag moves the map with the finger vertically.
        OgrX = Mathf.Clamp((Camera.transform.localPosition.x + xxx), Right.transform.localPosition.x, Left.transform.localPosition.x);
        OgrY = Mathf.Clamp((Camera.transform.localPosition.y - yyy), Botton.transform.localPosition.y, Up.transform.localPosition.y);
       

        // Lerp speed follows the zoom slider: a slider value of 200 moves the camera halfway to
        // the target each frame.
        Camera.transform.localPosition = Vector3.Lerp(Camera.transform.localPosition, new Vector3(OgrX, OgrY, Camera.transform.localPosition.z),Sliders.value/400);
    }
}
