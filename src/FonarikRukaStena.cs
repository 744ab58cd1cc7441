/*
 * Pulls a held light's IK target back when the hand nears a wall and lets it return afterward.
 * Each frame a ray runs from Children toward Target; a hit within 0.7 eases Target toward local x
 * 0.3, z 0.2 and sets Stena, and a clear ray while Stena is set eases z back to 0.6. Both paths
 * copy z into UprFon.Dlinna and set UprFon.OgrAMin.
 */
using UnityEngine;

public class FonarikRukaStena : MonoBehaviour
{
    Ray ray;
    public Transform Target;
    public Transform Children;
    RaycastHit hit;
    public bool Stena;
    public UpravlenieFonarikom UprFon;

    void Update()
    {
        Vector3 forward = Target.position - Children.position;         
        ray = new Ray(Children.position, forward);          

        // A hit between 0.7 and 1 leaves Target and Stena as they are.
        if (Physics.Raycast(ray, out hit, 1))           
            {
                if (hit.distance < 0.7f)
                {
                    Target.transform.localPosition = Vector3.Lerp(Target.transform.localPosition, new Vector3(0.3f, Target.transform.localPosition.y, 0.2f), 0.1f);

                    UprFon.Dlinna = Target.transform.localPosition.z;
                    UprFon.OgrAMin = 0.2f;
                    Stena = true;
                }
            
            }
            else
            if(Stena)
            {
                Target.transform.localPosition = Vector3.Lerp(Target.transform.localPosition, new Vector3(Target.transform.localPosition.x, Target.transform.localPosition.y, 0.6f), 0.1f);

                UprFon.Dlinna = Target.transform.localPosition.z;
                UprFon.OgrAMin = -0.3f;
                // A 0.1 lerp only approaches 0.6, so z is snapped once past 0.58 and Stena
                // cleared, ending the return.
                if (Target.transform.localPosition.z > 0.58f)
                {
                    Target.transform.localPosition = new Vector3(Target.transform.localPosition.x, Target.transform.localPosition.y, 0.6f);
                    UprFon.Dlinna = 0.6f;
                    Stena = false;
                }
            }
    }
}
