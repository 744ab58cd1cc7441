using UnityEngine;

public class MorganieSvetaSvechi : MonoBehaviour {

    public float Svet;
    public float min;
    public float max;
    public float timeInterval = 2.0f;

    void Update()
    {
        // Each candle keeps its own timer and re-rolls its light once per its own interval.
        if (Time.time - time >= timeInterval)
        {
            Svet = Random.Range(min, max);
            gameObject.GetComponent<Light>().intensity = Svet;
            time = Time.time;
        }
    }
    public float time = 0;
}
