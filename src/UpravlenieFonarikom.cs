using UnityEngine;

public class UpravlenieFonarikom : MonoBehaviour {

    public Transform Target;
    public float x, y, z, t;
    public float a = 0.515f;
    public float b = 1.422f;
    public float Dlinna = 0.6f;
    public float OgrAMin = -0.3f;
    public float OgrAMax = 1.4f;
    public bool Act1, Act2;
	
	/// <summary>
	/// Moves the flashlight target by dragging in the upper-right quarter of the screen. a is the
	/// sideways offset, clamped to OgrAMin..OgrAMax, and b is the height, clamped to 0.3..2.
	/// </summary>
	void Update () {
        if(Input.touchCount == 1)
        {
            // Act2 still holds last frame's several fingers: the finger left after the others lift
            // keeps aiming if it is in the upper-right quarter.
            if (Act2)
                Act1 = Input.GetTouch(0).position.x > Screen.width / 2 && Input.GetTouch(0).position.y > Screen.height / 2;

            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // A single touch starts aiming only if it begins in the upper-right quarter.
                if (Input.GetTouch(0).position.x > Screen.width / 2 && Input.GetTouch(0).position.y > Screen.height / 2)
                {
                    x = Input.GetTouch(0).position.x;
                    y = Input.GetTouch(0).position.y;
                    z = t = 0;
                    Act1 = true;
                }
                else
                    Act1 = false;
            }

            if(Input.GetTouch(0).phase == TouchPhase.Moved && Act1)
            {
                if (Input.GetTouch(0).position.x > Screen.width / 2)
                    if (Input.GetTouch(0).position.y > Screen.height / 2)
                    {
                        // z and t hold the previous frame's movement in pixels, none on a new touch,
                        // so the light follows one frame behind. For example, a 100-pixel step left
                        // changes a by 1.
                        a -= z / 100;
                        b -= t / 100;
                        a = Mathf.Clamp(a, OgrAMin, OgrAMax);
                        b = Mathf.Clamp(b, 0.3f, 2f);
                        Target.transform.localPosition = new Vector3(a, b, Dlinna);
                        // Rotation comes from position. For example, a=0.515 and b=1.422 give
                        // about (4.45, -1.8, -90) degrees.
                        Target.transform.localRotation = Quaternion.Euler(new Vector3(-(b * 25f) + 40, (a * 45f) - 25 , -90));

                        // Computes this frame's delta as previous position minus current for the
                        // next update.
                        z = x;
                        t = y;
                        x = Input.GetTouch(0).position.x;
                        y = Input.GetTouch(0).position.y;
                        z -= x;
                        t -= y;
                    }
            }
        }

        // With several fingers, any finger that begins outside the quarter turns off multi-touch
        // aiming for this frame.
        if(Input.touchCount > 1)
        {
            Act2 = true;
            Act1 = false;
            for (int g = 0; g < Input.touchCount; g++)
            {
                if (Input.GetTouch(g).phase == TouchPhase.Began)
                {
                    if (Input.GetTouch(g).position.x > Screen.width / 2 && Input.GetTouch(g).position.y > Screen.height / 2)
                    {
                        x = Input.GetTouch(g).position.x;
                        y = Input.GetTouch(g).position.y;
                        z = t = 0;
                    }
                    else
                        Act2 = false;
                }

                if (Input.GetTouch(g).phase == TouchPhase.Moved && Act2)
                {
                    if (Input.GetTouch(g).position.x > Screen.width / 2)
                        if (Input.GetTouch(g).position.y > Screen.height / 2)
                        {
                            a -= z / 100;
                            b -= t / 100;
                            a = Mathf.Clamp(a, OgrAMin, OgrAMax);
                            b = Mathf.Clamp(b, 0.3f, 2f);
                            Target.transform.localPosition = new Vector3(a, b, Dlinna);
                            Target.transform.localRotation = Quaternion.Euler(new Vector3(-(b * 25f) + 40, (a * 45f) - 25, -90));

                            z = x;
                            t = y;
                            x = Input.GetTouch(g).position.x;
                            y = Input.GetTouch(g).position.y;
                            z -= x;
                            t -= y;
                        }
                }
            }
        }
        else
        {
            // With no touch, Act1 is set back to true; while one finger stays down, the Began check
            // above, or the check after several fingers, decides it for that touch.
            Act2 = false;
            if (Input.touchCount == 0)
                Act1 = true;
        }
    }
}
