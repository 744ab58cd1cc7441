/*
 * Adds picked-up items to a 20-slot inventory strip and stops the player's walk animation to show
 * a message. A trigger sets one of the item flags together with NamePP and the matching Delete
 * entry. Podbor then handles each set flag in turn. It marks NamePP in PlayerPrefs and
 * instantiates that item's prefab at the x of the first slot whose Image is disabled. It then
 * wires the new icon to the scene parents and the ScrollBar, records it in both slot arrays,
 * destroys the scene pickup and clears the flag. Items and the ScrollBar's Object array are filled
 * together, and Save later reads Items.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class PodborItems : MonoBehaviour
{
    /// <summary>
    /// Inventory slots, indexed 0 to 19. A slot counts as free while its Image component is
    /// disabled. Save reads the name of each entry.
    /// </summary>
    public GameObject[] Items;
    /// <summary>
    /// x position of the free slot, reused for the new icon.
    /// </summary>
    float x;
    public Transform Parent;
    /// <summary>
    /// Last icon created by Podbor.
    /// </summary>
    GameObject Obj;
    /// <summary>
    /// Item prefabs by index: Pistol 0, Lom 1, Nozh 2, Batareja 3, ShotGun 4, Topor 5. The same
    /// index selects the Delete entry.
    /// </summary>
    public GameObject[] Prefabs;
    /// <summary>
    /// Scene pickups to destroy, at the same indices as Prefabs. PodborItemsTrigger writes an entry
    /// on entering a pickup's trigger and sets it to null on leaving.
    /// </summary>
    public GameObject[] Delete;
    /// <summary>
    /// Raised by PodborItemsTrigger while the player stands in a pickup's trigger. Podbor clears a
    /// flag only after it has placed an icon.
    /// </summary>
    public bool Pistol;
    public bool Lom;
    public bool Nozh;
    public bool Batareja;
    public bool ShotGun;
    public bool Topor;
    public bool Mini;
    public GameObject Scroll;
    public Transform ParentForActivno;
    public Transform ParentForFonVybora;
    public GameObject FonForMessege;
    /// <summary>
    /// PlayerPrefs key of the pickup in range. 0 means not taken, Podbor writes 1 and
    /// SavaNaPremdete writes 2. Any non-zero value makes the pickup destroy itself at scene start.
    /// </summary>
    public string NamePP;
    public string MiniMessege;
    public Text MiniText;
    public GameObject FonMiniText;
    public Joystick Joys;
    public GameObject JoyPanel;
    public GameObject JoyCentr;
    public Animator _animator;
    /// <summary>
    /// Handles every set flag in the fixed order Pistol, Lom, Nozh, Topor, ShotGun, Batareja, then
    /// Mini, so one call can add several items. If none of the 20 slots is free, a branch does
    /// nothing and its flag stays set.
    /// </summary>
    public void Podbor() {
        if (Pistol == true)
        {
            // Only a 0 is overwritten, so a key already at 2 from a save is not lowered to 1.
            if (PlayerPrefs.GetInt(NamePP) == 0)
            {
                PlayerPrefs.SetInt(NamePP, 1);
            }
            for (int i = 0; i < 20; i++)
            {
                // The first slot with a disabled Image is taken as free, and its x becomes the new
                // icon's x.
                if (Items[i].GetComponent<Image>().enabled == false)
                {
                    x = Items[i].transform.localPosition.x;
                    Obj = Instantiate(Prefabs[0], new Vector2(x,0), new Quaternion(0, 0, 0, 0));
                    // Setting transform.parent keeps the world position, so the local position is
                    // assigned again to place the icon at the slot's x with y 0.
                    Obj.transform.parent = Parent.transform;
                    Obj.transform.localPosition = new Vector2(x, 0);
                    // Each prefab needs ParentForObject and VyvodMessege components. These lines
                    // hand them the scene parents, the message background and the scroll strip.
                    Obj.GetComponent<ParentForObject>().Parent = ParentForActivno;
                    Obj.GetComponent<ParentForObject>().ParentTwo = ParentForFonVybora;
                    Obj.GetComponent<VyvodMessege>().ParentTwo = FonForMessege;
                    Obj.GetComponent<VyvodMessege>().Scroll = Scroll;
                    // The icon is stored at the first index whose ScrollBar entry has a disabled
                    // Image, and Items gets it at that same index.
                    for (int i2 = 0; i2 < 20; i2++)
                    {
                        if (Scroll.GetComponent<ScrollBar>().Object[i2].GetComponent<Image>().enabled == false)
                        {
                            Scroll.GetComponent<ScrollBar>().Object[i2] = Obj;
                            Items[i2] = Obj;
                            break;
                        }
                    }
                    // The pickup is destroyed and the flag cleared only here, after an icon was
                    // placed. The break then stops at one icon per item.
                    Destroy(Delete[0]);
                    Pistol = false;
                    break;
                }
            }
        }
        if (Lom == true)
        {
            if (PlayerPrefs.GetInt(NamePP) == 0)
            {
                PlayerPrefs.SetInt(NamePP, 1);
            }
            for (int i = 0; i < 20; i++)
            {
                if (Items[i].GetComponent<Image>().enabled == false)
                {
                    x = Items[i].transform.localPosition.x;
                    Obj = Instantiate(Prefabs[1], new Vector2(x, 0), new Quaternion(0, 0, 0, 0));
                    Obj.transform.parent = Parent.transform;
                    Obj.transform.localPosition = new Vector2(x, 0);
                    Obj.GetComponent<ParentForObject>().Parent = ParentForActivno;
                    Obj.GetComponent<ParentForObject>().ParentTwo = ParentForFonVybora;
                    Obj.GetComponent<VyvodMessege>().ParentTwo = FonForMessege;
                    Obj.GetComponent<VyvodMessege>().Scroll = Scroll;
                    for (int i2 = 0; i2 < 20; i2++)
                    {
                        if (Scroll.GetComponent<ScrollBar>().Object[i2].GetComponent<Image>().enabled == false)
                        {
                            Scroll.GetComponent<ScrollBar>().Object[i2] = Obj;
                            Items[i2] = Obj;
                            break;
                        }
                    }
                    Destroy(Delete[1]);
                    Lom = false;
                    break;
                }
            }
        }
        if (Nozh == true)
        {
            if (PlayerPrefs.GetInt(NamePP) == 0)
            {
                PlayerPrefs.SetInt(NamePP, 1);
            }
            for (int i = 0; i < 20; i++)
            {
                if (Items[i].GetComponent<Image>().enabled == false)
                {
                    x = Items[i].transform.localPosition.x;
                    Obj = Instantiate(Prefabs[2], new Vector2(x, 0), new Quaternion(0, 0, 0, 0));
                    Obj.transform.parent = Parent.transform;
                    Obj.transform.localPosition = new Vector2(x, 0);
                    Obj.GetComponent<ParentForObject>().Parent = ParentForActivno;
                    Obj.GetComponent<ParentForObject>().ParentTwo = ParentForFonVybora;
                    Obj.GetComponent<VyvodMessege>().ParentTwo = FonForMessege;
                    Obj.GetComponent<VyvodMessege>().Scroll = Scroll;
                    for (int i2 = 0; i2 < 20; i2++)
                    {
                        if (Scroll.GetComponent<ScrollBar>().Object[i2].GetComponent<Image>().enabled == false)
                        {
                            Scroll.GetComponent<ScrollBar>().Object[i2] = Obj;
                            Items[i2] = Obj;
                            break;
                        }
                    }
                    Destroy(Delete[2]);
                    Nozh = false;
                    break;
                }
            }
        }
        // Topor uses prefab and Delete index 5 even though it is handled fourth.
        if (Topor == true)
        {
            if (PlayerPrefs.GetInt(NamePP) == 0)
            {
                PlayerPrefs.SetInt(NamePP, 1);
            }
            for (int i = 0; i < 20; i++)
            {
                if (Items[i].GetComponent<Image>().enabled == false)
                {
                    x = Items[i].transform.localPosition.x;
                    Obj = Instantiate(Prefabs[5], new Vector2(x, 0), new Quaternion(0, 0, 0, 0));
                    Obj.transform.parent = Parent.transform;
                    Obj.transform.localPosition = new Vector2(x, 0);
                    Obj.GetComponent<ParentForObject>().Parent = ParentForActivno;
                    Obj.GetComponent<ParentForObject>().ParentTwo = ParentForFonVybora;
                    Obj.GetComponent<VyvodMessege>().ParentTwo = FonForMessege;
                    Obj.GetComponent<VyvodMessege>().Scroll = Scroll;
                    for (int i2 = 0; i2 < 20; i2++)
                    {
                        if (Scroll.GetComponent<ScrollBar>().Object[i2].GetComponent<Image>().enabled == false)
                        {
                            Scroll.GetComponent<ScrollBar>().Object[i2] = Obj;
                            Items[i2] = Obj;
                            break;
                        }
                    }
                    Destroy(Delete[5]);
                    Topor = false;
                    break;
                }
            }
        }
        if (ShotGun == true)
        {
            if (PlayerPrefs.GetInt(NamePP) == 0)
            {
                PlayerPrefs.SetInt(NamePP, 1);
            }
            for (int i = 0; i < 20; i++)
            {
                if (Items[i].GetComponent<Image>().enabled == false)
                {
                    x = Items[i].transform.localPosition.x;
                    Obj = Instantiate(Prefabs[4], new Vector2(x, 0), new Quaternion(0, 0, 0, 0));
                    Obj.transform.parent = Parent.transform;
                    Obj.transform.localPosition = new Vector2(x, 0);
                    Obj.GetComponent<ParentForObject>().Parent = ParentForActivno;
                    Obj.GetComponent<ParentForObject>().ParentTwo = ParentForFonVybora;
                    Obj.GetComponent<VyvodMessege>().ParentTwo = FonForMessege;
                    Obj.GetComponent<VyvodMessege>().Scroll = Scroll;
                    for (int i2 = 0; i2 < 20; i2++)
                    {
                        if (Scroll.GetComponent<ScrollBar>().Object[i2].GetComponent<Image>().enabled == false)
                        {
                            Scroll.GetComponent<ScrollBar>().Object[i2] = Obj;
                            Items[i2] = Obj;
                            break;
                        }
                    }
                    Destroy(Delete[4]);
                    ShotGun = false;
                    break;
                }
            }
        }
        if (Batareja == true)
        {
            if (PlayerPrefs.GetInt(NamePP) == 0)
            {
                PlayerPrefs.SetInt(NamePP, 1);
            }
            for (int i = 0; i < 20; i++)
            {
                if (Items[i].GetComponent<Image>().enabled == false)
                {
                    x = Items[i].transform.localPosition.x;
                    Obj = Instantiate(Prefabs[3], new Vector2(x, 0), new Quaternion(0, 0, 0, 0));
                    Obj.transform.parent = Parent.transform;
                    Obj.transform.localPosition = new Vector2(x, 0);
                    // In this branch only ParentForObject.ParentTwo is assigned;
                    // ParentForObject.Parent is left as the prefab has it.
                    Obj.GetComponent<ParentForObject>().ParentTwo = ParentForFonVybora;
                    Obj.GetComponent<VyvodMessege>().ParentTwo = FonForMessege;
                    Obj.GetComponent<VyvodMessege>().Scroll = Scroll;
                    for (int i2 = 0; i2 < 20; i2++)
                    {
                        if (Scroll.GetComponent<ScrollBar>().Object[i2].GetComponent<Image>().enabled == false)
                        {
                            Scroll.GetComponent<ScrollBar>().Object[i2] = Obj;
                            Items[i2] = Obj;
                            break;
                        }
                    }
                    Destroy(Delete[3]);
                    Batareja = false;
                    break;
                }
            }
        }
        // Mini locks movement and shows MiniMessege. The joystick and its panels are turned off
        // and Ost eases the walk animation to a stop. Mini itself is not cleared here.
        if (Mini == true)
        {
            Joys.enabled = false;
            StartCoroutine(Ost());
            JoyPanel.SetActive(false);
            JoyCentr.SetActive(false);
            MiniText.text = MiniMessege;
            FonMiniText.SetActive(true);
        }
    }
    /// <summary>
    /// Lowers the animator's "speed" by 0.02 per step, waiting 0.01 s and then starting a fresh
    /// copy of itself, until speed is at most 0.1; it then sets speed to 0. From 1.0 that takes 45
    /// steps, so about 0.45 s or longer, since each wait lasts at least one frame.
    /// </summary>
    public IEnumerator Ost() {
        if (_animator.GetFloat("speed") > 0.1f)
        {
            _animator.SetFloat("speed", _animator.GetFloat("speed") - 0.02f);
            yield return new WaitForSeconds(0.01f);
            StartCoroutine(Ost());
        }
        else
        {
            _animator.SetFloat("speed", 0);
            StopCoroutine(Ost());
        }
    }
}
