using UnityEngine;

public class VklNuzhnoiMusic : MonoBehaviour {

    GameObject Camera;
    RandomMusic Music;
    public AudioClip[] AudioClip;
	
	void Awake () {
        Camera = GameObject.FindGameObjectWithTag("MainCamera");
        Music = Camera.GetComponent<RandomMusic>();
        // Swaps the track list only when the first clip differs, copying up to 10 slots that
        // both lists hold.
        if (Music.Music[0] != AudioClip[0])
            if (Music.Music[0] == null)
            {
                for(int a = 0; a < 10 && a < Music.Music.Length && a < AudioClip.Length; a++)
                {
                    Music.Music[a] = AudioClip[a];
                }
            }
            else
            {
                // If the list already held music, playback is switched. This is called once per
                // copied slot.
                for (int a = 0; a < 10 && a < Music.Music.Length && a < AudioClip.Length; a++)
                {
                    Music.Music[a] = AudioClip[a];
                    Music.StartSmena();
                }
            }
    }
}
