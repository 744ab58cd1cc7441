/*
 * Slows the character to a stop in front of obstacles and ramps it back up when the path clears. A
 * forward ray of length Range that hits anything not named IgnorP while the animator speed is
 * positive captures that speed in _speed and sets StartOst. From then on _speed drains by frame
 * time into the animator, and once it is 0.1 or less Stena is set and speed is held at 0. When the
 * ray clears after a stop, Razg raises speed again from the joystick.
 */
using UnityEngine;

public class OstanovkaPeredStenoi : MonoBehaviour
{
    public Animator _animator;
    public Joystick Joy;
    public float Range = 1f;
    public float _speed;
    public float SpeedStarta;
    public float Razgon;

    public bool Stena;
    public bool Razg;
    public bool StartOst;

    void Update()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;

        if (Physics.Raycast(transform.position, forward, out hit, Range) )
        {
            if(hit.collider.gameObject.name != "IgnorP" && _animator.GetFloat("speed")>0)
                {
                    if (!StartOst && !Stena)
                    {
                        _speed = _animator.GetFloat("speed");
                        StartOst = true;
                    }

                    if(_speed<=0.1f)
                    {
                         Stena = true;
                         StartOst = false;
                    }
                }
                     
            if(Stena && _animator.GetFloat("speed")>0.1f)
                {
                    _animator.SetFloat("speed", 0);
                }
        }
        else
        {
            if (Stena && _animator.GetFloat("speed")>=-0.1f)
            {
                SpeedStarta = Joy.mX;
                Razg = true;
            }
            Stena = false;

            if(Razg)
            {
                SpeedStarta = SpeedStarta - Time.deltaTime;
                // Razgon = 1 − SpeedStarta, never above the speed the stick sets (its larger axis);
                // with mX 0.8 it starts at 0.2 and rises until it reaches 0.8.
                Razgon = Mathf.Min(1 - SpeedStarta, Mathf.Max(Joy.mXX, Joy.mYY));

                _animator.SetFloat("speed", Razgon);

                if(Razgon>=Joy.mX)
                {
                     Razg = false;
                }
            }
        }

        // The decay keeps running even after the ray stops hitting, until _speed drops below 0.
        if(StartOst && _speed >=0)
            {
            _speed = _speed - Time.deltaTime;
            _animator.SetFloat("speed", _speed);
            }
        else
            {
                StartOst = false;
            }
    }
}
