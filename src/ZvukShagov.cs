/*
 * Plays a footstep clip when a short ray from this object touches a tagged surface. The collider's
 * tag picks both the clip and a divisor. Volume is animator speed over that divisor, halved when
 * "Walk -> Run" is false, times slider.value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZvukShagov : MonoBehaviour {

    AudioSource Source;
    /// <summary>
    /// A tag not listed plays nothing and leaves Nastupil false, so the ray keeps testing each
    /// frame.
    /// </summary>
    public AudioClip Doska, Kover, Lestnica, Plitka, Zemlja, Parket;
    bool Nastupil = false;
    /// <summary>
    /// Volume handed to PlayOneShot; smaller divisors are louder, from 2 on Parket to 20 on Zemlja.
    /// </summary>
    float Gromkost;
    public Animator _animator;
    public Slider slider;

    void Start () {
        Source = gameObject.GetComponent<AudioSource>();
    }
	
	void Update () {
        // A short 0.1 ray from the foot detects ground contact. Nastupil allows at most one step
        // sound per contact and resets when the ray misses.
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, fwd, out hit, 0.1f))
        {
            if (Nastupil == false)
                if (hit.collider.tag == "Doska")
                {
                    // For example, speed 5 and slider 1 on Doska give 1 when running and 0.5 when
                    // walking, while walking on Zemlja gives 0.125.
                    if (_animator.GetBool("Walk -> Run"))
                        Gromkost = _animator.GetFloat("speed") / 5  * slider.value;
                    else
                        Gromkost = _animator.GetFloat("speed") / 5 / 2 * slider.value;
                    // PlayOneShot lets the clip overlap any sound already playing on Source.
                    Source.PlayOneShot(Doska, Gromkost);
                    Nastupil = true;
                }
                else if (hit.collider.tag == "Kover")
                {
                    if (_animator.GetBool("Walk -> Run"))
                        Gromkost = _animator.GetFloat("speed") / 3  *  slider.value;
                    else
                        Gromkost = _animator.GetFloat("speed") / 3 / 2 * slider.value;
                    Source.PlayOneShot(Kover, Gromkost);
                    Nastupil = true;
                }
                else if (hit.collider.tag == "Lestnica")
                {
                    if (_animator.GetBool("Walk -> Run"))
                        Gromkost = _animator.GetFloat("speed") / 7  * slider.value;
                    else
                        Gromkost = _animator.GetFloat("speed") / 7 / 2 * slider.value;
                    Source.PlayOneShot(Lestnica, Gromkost);
                    Nastupil = true;
                }
                else if (hit.collider.tag == "Plitka")
                {
                    if (_animator.GetBool("Walk -> Run"))
                        Gromkost = _animator.GetFloat("speed") / 6 * slider.value;
                    else
                        Gromkost = _animator.GetFloat("speed") / 6 / 2 * slider.value;
                    Source.PlayOneShot(Plitka, Gromkost);
                    Nastupil = true;
                }
                else if (hit.collider.tag == "Zemlja")
                {
                    if (_animator.GetBool("Walk -> Run"))
                        Gromkost = _animator.GetFloat("speed") / 20 * slider.value;
                    else
                        Gromkost = _animator.GetFloat("speed") / 20 / 2 * slider.value;
                    Source.PlayOneShot(Zemlja, Gromkost);
                    Nastupil = true;
                }
                else if (hit.collider.tag == "Parket")
                {
                    if (_animator.GetBool("Walk -> Run"))
                        Gromkost = _animator.GetFloat("speed") / 2 * slider.value;
                    else
                        Gromkost = _animator.GetFloat("speed") / 2 / 2 * slider.value;
                    Source.PlayOneShot(Parket, Gromkost);
                    Nastupil = true;
                }
        }
        else
            Nastupil = false;
    }
}
