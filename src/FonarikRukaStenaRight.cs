using UnityEngine;


/// <summary>
/// Holds the flashlight target's sideways reach short of a hit found along the line to the target.
/// </summary>
public class FonarikRukaStenaRight : MonoBehaviour
{
    Ray ray;
    public Transform Target;
    public Transform GO;
    RaycastHit hit;
    public UpravlenieFonarikom UprFon;

    void Update()
    {
        Vector3 forward = Target.position - GO.position;        
        ray = new Ray(GO.position, forward);            

        // Only hits under 1.4 count; a farther one gives the 1.4 cap used when the ray is clear.
        if (Physics.Raycast(ray, out hit, 2))       
            {          
                if (hit.distance < 1.4f)
                {

                    UprFon.OgrAMax = hit.distance;
                    // Holds x at the hit distance when it reaches past it; a shorter x stays.
                    if (Target.transform.localPosition.x > hit.distance)
                    {
                        Target.transform.localPosition = new Vector3(hit.distance, Target.transform.localPosition.y, Target.transform.localPosition.z);
                    }
                }
                else
                    UprFon.OgrAMax = 1.4f;
            
            }
            else
            {
                 UprFon.OgrAMax = 1.4f;
            }
    }
    
}
