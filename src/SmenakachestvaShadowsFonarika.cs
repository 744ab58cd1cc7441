/*
 * Keeps exactly one of Low, Medium and High active, picked by the dropdown index 0, 1 or 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmenakachestvaShadowsFonarika : MonoBehaviour {

    public GameObject High;
    public GameObject Medium;
    public GameObject Low;

    public GameObject DropDown;

    /// <summary>
    /// Any other index leaves whichever object is active unchanged.
    /// </summary>
    public void Act()
    {
        if (DropDown.GetComponent<Dropdown>().value == 0)
            low();
        else if (DropDown.GetComponent<Dropdown>().value == 1)
            medium();
        else if (DropDown.GetComponent<Dropdown>().value == 2)
            high();
    }

    /// <summary>
    /// Each of the three methods turns the other two off before enabling its own, so only one of
    /// them stays active.
    /// </summary>
    public void high()
    {
        Low.SetActive(false);
        Medium.SetActive(false);
        High.SetActive(true);
    }
    public void medium()
    {
        Low.SetActive(false);
        High.SetActive(false);
        Medium.SetActive(true);
    }
    public void low()
    {
        Medium.SetActive(false);
        High.SetActive(false);
        Low.SetActive(true);
    }
}
