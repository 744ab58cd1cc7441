using UnityEngine;

/// <summary>
/// Scales this object for screen width against a 960-pixel base and moves child objects under the
/// set parents.
/// </summary>
public class ParentForObject : MonoBehaviour
{
    public GameObject Obj;
    public GameObject ObjTwo;
    public GameObject ObjThree;
    public Transform Parent;
    public Transform ParentTwo;
    public bool Oruzhie = true;

    private float x;    

    void Start()
    {
        if (Oruzhie)
        {
            x = Screen.currentResolution.width;
            // x = 960 / width, so dividing the scale by x scales it by width / 960; a width of
            // 1920 doubles it.
            x = 960 / x;           
            gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x / x, gameObject.transform.localScale.y / x);
            Obj.transform.parent = Parent.transform;
            // The objects are put at the centre of their new parents.
            Obj.transform.localPosition = new Vector2(0, 0);
            ObjTwo.transform.parent = ParentTwo.transform;
            ObjTwo.transform.localPosition = new Vector2(0, 0);
            ObjThree.transform.parent = ParentTwo.transform;
            ObjThree.transform.localPosition = new Vector2(0, 0);             
        }
        else
        {
            x = Screen.currentResolution.width;
            x = 960 / x;
            gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x / x, gameObject.transform.localScale.y / x);            
            ObjTwo.transform.parent = ParentTwo.transform;
            ObjTwo.transform.localPosition = new Vector2(0, 0);
        }
    }
}
