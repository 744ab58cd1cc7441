/*
 * Re-enables the joystick and hides its own object when Otkl is called.
 */
using UnityEngine;

public class OtklFonMiniMessege : MonoBehaviour
{
    public Joystick Joys;

    public void Otkl()
    {
        Joys.enabled = true;
        gameObject.SetActive(false);
    }
}
