/*
 * Jitters the object to a random local x and y within the set ranges every speed/100 seconds, for
 * example 0.05 s at speed 5. The static time is shared by all instances.
 */
using UnityEngine;

public class ShumCameryStartMenu : MonoBehaviour
{
    public float speed;
    public static float time = 0;
    public static float timeInterval;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    public float z;
    float x;
    float y;
    private void Update()
    {
        timeInterval = speed / 100;
        x = Random.Range(minX, maxX);
        y = Random.Range(minY, maxY);
        if (Time.time - time >= timeInterval)
        {
            gameObject.transform.localPosition = new Vector3(x, y, z);
            time = Time.time;
        }
    }
}
