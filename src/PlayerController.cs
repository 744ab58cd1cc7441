/*
 * Turns touch-zone drags into a camera-pivot rotation. Each frame the touch deltas, scaled by the
 * slider value and frame time, adjust yaw rX and pitch rY, with pitch held between -50 and 80.
 * LateUpdate zeroes the deltas so each drag is used only once.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public Joystick _joystick;
    public TouchZone _touchZone;
    public float gravity;
    public GameObject PointRotation;
    CharacterController player;
    public float rX, rY;
    Vector3 moveDir;
    public UnityEngine.UI.Slider slider;
    public float fx;

    void Start()
    {
        player = GetComponent<CharacterController>();
        moveDir = Vector3.zero;
    }

    public void Obn()
    {
        rX = gameObject.transform.eulerAngles.y;
        rY = 15;
    }

    void Update()
    {
          
        fx = slider.value;

        rX += _touchZone.rTouchXcur * fx * Time.deltaTime;           
        rY -= _touchZone.rTouchYcur * fx * Time.deltaTime;
        
        rY = Mathf.Clamp(rY, -50f, 80f);
        PointRotation.transform.rotation = Quaternion.Euler(rY, rX, 0);
        

    }


    void LateUpdate()
        {
            _touchZone.rTouchXcur = 0;
            _touchZone.rTouchYcur = 0;
        }



}
