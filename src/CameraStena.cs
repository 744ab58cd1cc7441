/*
 * Pulls a follow camera in toward its pivot when something lies between them, and eases it back
 * out once the path is clear, with Stena marking that the camera has been pulled in.
 */
using UnityEngine;

public class CameraStena : MonoBehaviour
{
    Ray ray;

    public Transform Camera;
    public Transform PointRot;
    RaycastHit hit;
    public bool Stena;
    
    

    // Update is called once per frame
    void Update()
    {

       
        ray = new Ray(PointRot.position, Camera.position- PointRot.position);

       
        // The ray runs from the pivot toward the camera and is capped at 2.3 units; a hit between
        // 2.18 and 2.3 changes nothing.
        if (Physics.Raycast(ray, out hit, 2.3f))
        {
            
            if (hit.distance < 2.18f)
            {
              
                    // Example: a hit at distance 1.0 sets the camera's local z to -7 and lifts the
                    // pivot to 1.6 + 1.2/6 = 1.8.
                    Camera.transform.localPosition = new Vector3(Camera.transform.localPosition.x, Camera.transform.localPosition.y,- (hit.distance*7));
                    PointRot.transform.localPosition = new Vector3(PointRot.transform.localPosition.x,   1.6f+((2.2f - (hit.distance))/6), PointRot.transform.localPosition.z);
                
                 this.Stena = true;
              
            }

        }

        else
        {
            
         if(this.Stena==true)
            {
                // Moves 1% of the way per frame toward z -22 and pivot height 1.65; Stena clears
                // past -21.8, so the easing stops just short of rest.
                Camera.transform.localPosition = Vector3.Lerp(Camera.transform.localPosition, new Vector3(Camera.transform.localPosition.x, Camera.transform.localPosition.y, -22f), 0.01f);



                PointRot.transform.localPosition = Vector3.Lerp(PointRot.transform.localPosition, new Vector3(PointRot.transform.localPosition.x, 1.65f, PointRot.transform.localPosition.z), 0.01f);
               
                if (Camera.transform.localPosition.z < -21.8f)
                {
                    this.Stena = false;
                }
            }
            
        }

    }

}
