using UnityEngine;

public class MorganieSvetaSvechi : MonoBehaviour {

    public float Svet;
    public float min;
    public float max;
    public float timeInterval = 2.0f;

    void Update()
    {
        // time is static, so every candle shares one timer. Only the first candle to update in
        // each interval changes its light.
        if (Time.time - time >= timeInterval)
        {
            Svet = Random.Range(min, max);
            gameObject.GetComponent<Light>().intensity = Svet;
            time = Time.time;
        }
    }
    public static float time = 0;
}
