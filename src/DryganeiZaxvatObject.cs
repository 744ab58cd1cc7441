/*
 * Pulses an object's scale between about 0.9 and 1.1 on every physics step.
 */
using UnityEngine;

public class DryganeiZaxvatObject : MonoBehaviour
{
    public bool Up=true;

	void FixedUpdate ()
    {
        if (Up)
        {
            // A lerp by 0.1 toward scale+0.05 adds 0.005 per step, so growing takes about 40
            // steps. Shrinking subtracts 0.02 per step, so it takes about 10 steps. Only the x
            // scale decides each flip.
            gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, new Vector3(gameObject.transform.localScale.x + 0.05f, gameObject.transform.localScale.y + 0.05f, gameObject.transform.localScale.z + 0.05f), 0.1f);




            if (gameObject.transform.localScale.x > 1.100f)
            {

                Up = false;

            }



        }
        else
        {
            gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, new Vector3(gameObject.transform.localScale.x - 0.05f, gameObject.transform.localScale.y - 0.05f, gameObject.transform.localScale.z - 0.05f), 0.4f);




            if (gameObject.transform.localScale.x < 0.900f)
            {

                Up = true;

            }
        }
        
    }
}
