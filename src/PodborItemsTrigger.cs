/*
 * Marks a world pickup as reachable by the player. When a Player-tagged collider enters, the first
 * set flag in the order Pistol, Lom, Nozh, Batareja, ShotGun, Topor picks the index written into
 * the player's PodborItems. Its PlayerPrefs key goes to NamePP, this object goes to Delete, and
 * the matching flag is raised. Leaving the trigger clears the same three values. Start removes the
 * pickup when its key is already non-zero, so taken items do not reappear.
 */
using UnityEngine;

public class PodborItemsTrigger : MonoBehaviour
{
    /// <summary>
    /// If more than one flag is set, only the first in the else-if chain is used.
    /// </summary>
    public bool Pistol;
    public bool Lom;
    public bool Nozh;
    public bool Batareja;
    public bool ShotGun;
    public bool Topor;
    GameObject Player;
    /// <summary>
    /// Key shared with PodborItems.NamePP and SavaNaPremdete.Name. A key that was never written
    /// reads as 0, which keeps the pickup.
    /// </summary>
    public string NamePlayerPrefs;
    void Start()
    {
        if (PlayerPrefs.GetInt(NamePlayerPrefs) != 0)
        {
            Destroy(gameObject);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") {
            if (Pistol == true) {
                // The player is looked up by tag rather than taken from other, so the first
                // Player-tagged object found receives the values.
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = NamePlayerPrefs;
                // Index 0 here matches Prefabs[0] and Delete[0] in PodborItems.Podbor.
                Player.GetComponent<PodborItems>().Delete[0] = gameObject;
                Player.GetComponent<PodborItems>().Pistol = true;
            }
            else if (Lom == true) {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = NamePlayerPrefs;
                Player.GetComponent<PodborItems>().Delete[1] = gameObject;
                Player.GetComponent<PodborItems>().Lom = true;
            }
            else if (Nozh == true) {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = NamePlayerPrefs;
                Player.GetComponent<PodborItems>().Delete[2] = gameObject;
                Player.GetComponent<PodborItems>().Nozh = true;
            }
            else if (Batareja == true) {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = NamePlayerPrefs;
                Player.GetComponent<PodborItems>().Delete[3] = gameObject;
                Player.GetComponent<PodborItems>().Batareja = true;
            }
            else if (ShotGun == true) {
                Player= GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = NamePlayerPrefs;
                Player.GetComponent<PodborItems>().Delete[4] = gameObject;
                Player.GetComponent<PodborItems>().ShotGun = true;
            }
            else if (Topor == true)
            {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = NamePlayerPrefs;
                Player.GetComponent<PodborItems>().Delete[5] = gameObject;
                Player.GetComponent<PodborItems>().Topor = true;
            }

        }
    }
    /// <summary>
    /// Setting NamePP and the Delete entry to null and lowering the flag means a later Podbor call
    /// does nothing for this item.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            if (Pistol == true) {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = null;
                Player.GetComponent<PodborItems>().Delete[0] = null;
                Player.GetComponent<PodborItems>().Pistol = false;
            }
            else if (Lom == true) {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = null;
                Player.GetComponent<PodborItems>().Delete[1] = null;
                Player.GetComponent<PodborItems>().Lom = false;
            }
            else if (Nozh == true) {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = null;
                Player.GetComponent<PodborItems>().Delete[2] = null;
                Player.GetComponent<PodborItems>().Nozh = false;
            }
            else if (Batareja == true) {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = null;
                Player.GetComponent<PodborItems>().Delete[3] = null;
                Player.GetComponent<PodborItems>().Batareja = false;
            }
            else if (ShotGun == true) {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = null;
                Player.GetComponent<PodborItems>().Delete[4] = null;
                Player.GetComponent<PodborItems>().ShotGun = false;
            }
            else if (Topor == true)
            {
                Player = GameObject.FindGameObjectWithTag("Player");
                Player.GetComponent<PodborItems>().NamePP = null;
                Player.GetComponent<PodborItems>().Delete[5] = null;
                Player.GetComponent<PodborItems>().Topor = false;
            }
        }
    }
}
