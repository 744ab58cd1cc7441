/*
 * Counts frames over intervals of real time and draws the latest rate as a two-decimal label.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
    void OnGUI()
    {
        GUILayout.Label("" + fps.ToString("f2"));
    }
    void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            // For example, 30 frames over 0.5 s gives 60, and the shown value changes only once
            // per interval.
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
    }
    private double lastInterval;
    private int frames = 0;
    private float fps;
    public float updateInterval = 0.5f;
}
