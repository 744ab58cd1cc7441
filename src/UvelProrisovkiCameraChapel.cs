/*
 * Sets the main camera's far clip distance to Rast once, at start.
 */
using UnityEngine;

public class UvelProrisovkiCameraChapel : MonoBehaviour {

    public int Rast;

	void Start () {
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().farClipPlane = Rast;
    }
}
