/*
 * Floating on-screen joystick that drives the animator's speed and turns the character root. A
 * press places the knob and backing at the touch point and records the camera pivot's yaw in d.
 * Dragging clamps the knob within offset of that point, turns the displacement into axis values
 * from -1 to 1, and sets speed and Root's yaw from them. Release hides the images and starts
 * Ostanovka, which lowers speed by 0.03 every 0.01 s until it is no longer positive or a new press
 * clears Ost.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public Animator _animator;
    private RectTransform _joystick;
    private RectTransform _joystickBacking;
    public Image _joy;
    public Image _joyBacking;
    public float mX;
    public float mY;
    public float mXX;
    public float mYY;

    public Transform PointRotation;
    public Transform Root;
    public float d;

    private bool Ost;

    public GameObject JoyPanel;
    public GameObject JoyCentr;

    private  Vector2 joyPiv;
    private Vector2 lJoyPosCur;
    private bool joyReturn = true;
    [Range(50, 250)] public float offset = 50f;
    public bool Povorot = true;

    public void StartOstanovka()
    {
        StartCoroutine(Ostanovka());
    }


    void Start()
    {
        _joystick = _joy.rectTransform;
        _joystickBacking = _joyBacking.rectTransform;
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        JoyPanel.SetActive(true);
        JoyCentr.SetActive(true);
        _joy.enabled = true;
        _joyBacking.enabled = true;
        joyPiv = new Vector2(eventData.position.x, eventData.position.y);
        _joystick.position = joyPiv;
        _joystickBacking.position = joyPiv;
        joyReturn = false;

        d = PointRotation.eulerAngles.y;

        Ost = false;
    }

    public void OnDrag(PointerEventData eventData)
    {      

        lJoyPosCur = new Vector2(eventData.position.x, eventData.position.y);           
        _joystick.position = new Vector2(Mathf.Clamp(lJoyPosCur.x, joyPiv.x - offset, joyPiv.x + offset), Mathf.Clamp(lJoyPosCur.y, joyPiv.y - offset, joyPiv.y + offset));
        // mX comes from vertical knob travel and mY from horizontal; with offset 50, a knob 25 px
        // above the pivot gives mX 0.5.
        mX = (_joystick.position.y - joyPiv.y) / offset;
        mXX = Mathf.Abs(mX);
        mY = (_joystick.position.x - joyPiv.x) / offset;
        mYY = Mathf.Abs(mY);

        // When mXX equals mYY, including a knob resting on the pivot, speed keeps its last value.
        if(mXX > mYY)
            {
                _animator.SetFloat("speed", mXX);
            }
        else
        if(mXX < mYY)
            {
                _animator.SetFloat("speed", mYY);
            }
        
        // With mX exactly 0 neither branch runs and Root keeps its rotation.
        if(mX > 0)
            {
                // With Povorot off, d stays at the yaw taken on press instead of following the
                // camera pivot.
                if (Povorot)
                {
                    d = PointRotation.eulerAngles.y;
                }
                // Yaw is d + 90·mY − 45·mX·mY; for mX 0.5 and mY 1 that is d + 90 − 22.5 = d +
                // 67.5.
                Quaternion rotasi = Quaternion.Euler(0, mY * 90 - mX * mY / 2 * 90 + d, 0);
                 Root.transform.rotation = rotasi;
                // This lerp starts from the rotation just set, so the turn takes effect at once.
                Root.transform.rotation = Quaternion.Lerp(Root.transform.rotation, rotasi, 0.08f);
            }
            else
            if(mX < 0)
            {
                if (Povorot)
                {
                    d = PointRotation.eulerAngles.y;
                }
                Quaternion rotasi = Quaternion.Euler(0, 180 - ((mY * 90) + mX * mY / 2 * 90 - d), 0);
                 Root.transform.rotation = rotasi;
                Root.transform.rotation = Quaternion.Lerp(Root.transform.rotation, rotasi, 0.08f);
            }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        joyReturn = true;
        _joy.enabled = false;
        _joyBacking.enabled = false;
        
        Ost = true;
        StartOstanovka();
    }
    

    public IEnumerator Ostanovka()
    {
        if (Ost)
        {         
            if (_animator.GetFloat("speed")> 0)
            {
                 _animator.SetFloat("speed", _animator.GetFloat("speed") - 0.03f);
            yield return new WaitForSeconds(0.01f);
                StartOstanovka();
            }
        }   
    }
}
