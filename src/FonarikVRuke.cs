/*
 * Moves a flashlight between a body mount and the character's right hand and fades the hand IK in
 * and out. Stars, started through StarCor, branches on Act. When Act is false it raises animator
 * layer 2 and waits, switches the light on if Fon is inactive, enables UpravlenieFonarikom and
 * both wall-avoidance components, reparents the light into the hand and starts Wei. Wei ramps
 * weight, which OnAnimatorIK applies to the right hand, toward 1 and then sets Act. When Act is
 * set it ramps weight to 0, restores the body mount, disables those components and clears Act.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FonarikVRuke : MonoBehaviour
{
    public Transform Target;
    private Animator _animator;
    public float weight;
    public bool Act;
    public GameObject ParentFonariku;
    public GameObject ParentTelo;
    public GameObject Fonarik;
    /// <summary>
    /// Local rotation components of Fonarik, captured in Start, which Wei uses to put the light
    /// back on the body with its starting rotation.
    /// </summary>
    private float x;
    private float y;
    private float z;
    private float w;
    /// <summary>
    /// Set as soon as taking the light begins and cleared once Wei has put it back, while Act flips
    /// only when a ramp ends.
    /// </summary>
    public bool Activno = false;
    public VklVyklFonarik ButtonVklFonarika;
    public GameObject Fon;
    public FonarikRukaStena FRS;
    public FonarikRukaStenaRight FRSR;

    void Start()
    {
        _animator = GetComponent<Animator>();
        x = Fonarik.transform.localRotation.x;
        y = Fonarik.transform.localRotation.y;
        z = Fonarik.transform.localRotation.z;
        w = Fonarik.transform.localRotation.w;
    }

    public void StarCor()
    {
        StartCoroutine(Stars());
    }

    public IEnumerator Stars()
    {
        if (Act == false)
        {

            Activno = true;

            _animator.SetLayerWeight(2, 1);
            _animator.SetBool("Fonarik", true);
            yield return new WaitForSeconds(0.8f);
            if (Fon.activeInHierarchy == false)
            {
                ButtonVklFonarika.VklPriVzjatii();
            }          
            if (_animator.GetBool("Walk -> Run"))
            {
                _animator.SetBool("Walk -> Run", false);
            }

            gameObject.GetComponent<UpravlenieFonarikom>().enabled = true;
            FRS.enabled = true;
            FRSR.enabled = true;
            //Передвигаем фонарщик
            Fonarik.transform.parent = ParentFonariku.transform;
            Fonarik.transform.localRotation = Quaternion.Euler(new Vector3(0, 270, 270));
            Fonarik.transform.localPosition = new Vector3(-0.195f, 0.08f, 0.031f);
            yield return new WaitForSeconds(0.01f);
            _animator.SetLayerWeight(1, 1);
            StartCoroutine(Wei());
        }

        else if (Act == true)
        {
            StartCoroutine(Wei());
        }
    }

    public IEnumerator Wei()
    {
        if (Act == false)
        {
            // Each pass adds 0.03 and restarts itself after 0.01 s, so from 0 it takes about 34
            // passes to get past 1, ending near 1.02, since weight is not clamped.
            if (weight < 1)
            {
                weight += 0.03f;
                yield return new WaitForSeconds(0.01f);
                StartCoroutine(Wei());
            }
            else
            {
                Act = true;
                StopCoroutine(Wei());
            }
        }
        else if (Act == true)
        {
            if (weight > 0)
            {
                weight -= 0.03f;
                yield return new WaitForSeconds(0.01f);
                StartCoroutine(Wei());
            }
            else
            {
                Activno = false;
                gameObject.GetComponent<UpravlenieFonarikom>().enabled = false;
                FRS.enabled = false;
                FRSR.enabled = false;
                Target.transform.localPosition = new Vector3(0.515f, 1.422f, 2f);
                Target.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 270));
                gameObject.GetComponent<UpravlenieFonarikom>().a = 0.515f;
                gameObject.GetComponent<UpravlenieFonarikom>().b = 1.422f;
                _animator.SetLayerWeight(1, 0);
                Fonarik.transform.parent = ParentTelo.transform;
                Fonarik.transform.localRotation = new Quaternion(x, y, z, w);
                Fonarik.transform.localPosition = new Vector3(-0.035f, 0.235f, 0.088f);


                _animator.SetBool("Fonarik", false);
                // Layer 2 weight drops and Act clears only one second after the Fonarik bool goes
                // false.
                yield return new WaitForSeconds(1);
                _animator.SetLayerWeight(2, 0);
                Act = false;
                StopCoroutine(Wei());
            }
        }
    }

    void OnAnimatorIK()
    {
        _animator.SetIKPositionWeight(AvatarIKGoal.RightHand, weight);
        _animator.SetIKRotationWeight(AvatarIKGoal.RightHand, weight);

        _animator.SetIKPosition(AvatarIKGoal.RightHand, Target.position);
        _animator.SetIKRotation(AvatarIKGoal.RightHand, Target.rotation);
    }
}
