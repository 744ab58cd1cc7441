/*
 * Rescales its own object to the screen width on start and moves child UI objects under the given
 * parents, placed at local 0,0. With Oruzhie set, Obj goes under Parent and both ObjTwo and
 * ObjThree go under ParentTwo; otherwise only ObjTwo moves.
 */
using UnityEngine;

public class ParentForObject : MonoBehaviour
{
    public GameObject Obj;
    public GameObject ObjTwo;
    public GameObject ObjThree;
    public Transform Parent;
    public Transform ParentTwo;
    public bool Oruzhie = true;

    private float Masshtab;    

    void Start()
    {
        if (Oruzhie)
        {
            // Dividing the scale by Masshtab = 960 / width scales it by width / 960; a width of
            // 1920 doubles it.
            Masshtab = 960f / Screen.currentResolution.width;
            // The Vector2 converts with z 0, so scale z becomes 0 here, as do the local position z
            // values set below.
            gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x / Masshtab, gameObject.transform.localScale.y / Masshtab);
            Obj.transform.parent = Parent.transform;
            Obj.transform.localPosition = new Vector2(0, 0);
            ObjTwo.transform.parent = ParentTwo.transform;
            ObjTwo.transform.localPosition = new Vector2(0, 0);
            ObjThree.transform.parent = ParentTwo.transform;
            ObjThree.transform.localPosition = new Vector2(0, 0);             
        }
        else
        {
            Masshtab = 960f / Screen.currentResolution.width;
            gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x / Masshtab, gameObject.transform.localScale.y / Masshtab);            
            ObjTwo.transform.parent = ParentTwo.transform;
            ObjTwo.transform.localPosition = new Vector2(0, 0);
        }
    }
}
