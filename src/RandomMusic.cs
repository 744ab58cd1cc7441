using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class RandomMusic : MonoBehaviour
{
    public bool Podschet = true;
    public AudioClip[] Music;
    AudioSource Audio;
    public GameObject Camera;
    public float DlinnaTrecka;
    public bool Igraet;
    public float Gromkost;
    float Ostatok = 1;
    int SkolkoTreckov;
    public Slider slider;
    /// <summary>
    /// Saves the current volume, then fades the track out through Smena.
    /// </summary>
    public void StartSmena() {
        Gromkost = Audio.volume;
        StartCoroutine(Smena());
    }
    public void Start()
    {
        Audio = gameObject.GetComponent<AudioSource>();
    }
    /// <summary>
    /// Podschet counts the leading non-null clips, up to 10 or the list's end, and stops at the
    /// first null. SkolkoTreckov therefore has to be at least 1 before a clip is picked.
    /// </summary>
    void Update()
    {
        if (Podschet == true) {
            SkolkoTreckov = 0;
            for (int i = 0; i < 10 && i < Music.Length; i++)
            {
                if (Music[i] != null)
                {
                    SkolkoTreckov +=1;
                }
                else
                {
                    break;
                }
            }
            Podschet = false;
        }
        else {
            if(Igraet == false) {
                // Random.Range with int bounds excludes the upper bound, so any of the SkolkoTreckov
                // counted clips can be chosen.
                Audio.clip = Music[Random.Range(0, SkolkoTreckov)];
                DlinnaTrecka = Audio.clip.length;
                Audio.volume = slider.value;
                Audio.Play();
                Igraet = true;
                Podschet = false;
            }
            else {
                // The track is timed with frame time. When it runs out, the clips are counted
                // again and a new random clip is picked.
                if(DlinnaTrecka >0){
                    DlinnaTrecka -= Time.deltaTime;
                }
                else {
                    Igraet = false;
                    Podschet = true;
                }
            }
        }
    }
    /// <summary>
    /// Each step lowers the volume by 0.001 about every 0.03 s; 1000 steps take about 30 s or more.
    /// Setting DlinnaTrecka to 0 at the end makes Update start the next track.
    /// </summary>
    public IEnumerator Smena() {
        if (Ostatok > 0){
            Ostatok -= 0.001f;
            Audio.volume -= 0.001f;
            yield return new WaitForSeconds(0.03f);
            StartSmena();
        }
        else {
            yield return new WaitForSeconds(0.1f);
            DlinnaTrecka = 0;
            Ostatok = 1;
        }
    }
}
