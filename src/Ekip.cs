/*
 * Equips and unequips the player's weapons and uses batteries from inventory slots. Callers set
 * Ikonka and Messege to the slot's icon and message objects, then call a Start method, which runs
 * the matching coroutine so the timed notices can wait. The five weapon flags allow at most one
 * weapon at a time; trying to equip a second shows MessegeSnimite instead. Battery use refills
 * Batarejki.Energy on the Player-tagged object and records the use in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ekip : MonoBehaviour {
    /// <summary>
    /// Notice shown for 1.5 s when a weapon is chosen while another is already held.
    /// </summary>
    public GameObject MessegeSnimite;

    /// <summary>
    /// Slot icon and message, set by EkipItems just before each Start call; every coroutine acts on
    /// whatever these fields hold at the moment it reads them.
    /// </summary>
    public GameObject Ikonka;
    public GameObject Messege;
    /// <summary>
    /// Notice shown for 3 s when a battery is used on a charge of 2.4 or more.
    /// </summary>
    public GameObject MessegeBatarejaFull;

    /// <summary>
    /// Equipped-weapon flags; the equip checks keep at most one of them true.
    /// </summary>
    public bool Pistol;
    public bool Lom;
    public bool Nozh;
    public bool Topor;
    public bool ShotGun;


    /// <summary>
    /// Each Start method only launches its coroutine; the coroutine does all the work.
    /// </summary>
    public void StartEkipPistol()
    {
        StartCoroutine(EkipPistol());
    }
    public void StartLom()
    {
        StartCoroutine(EkipLom());
    }
    public void StartNozh()
    {
        StartCoroutine(EkipNozh());
    }
    public void StartBatarejka()
    {
        StartCoroutine(EkipBatarejka());
    }
    public void StartBatarejka2()
    {
        StartCoroutine(EkipBatarejka2());
    }
    public void StartBatarejka3()
    {
        StartCoroutine(EkipBatarejka3());
    }
    public void StartBatarejka4()
    {
        StartCoroutine(EkipBatarejka4());
    }
    public void StartBatarejka5()
    {
        StartCoroutine(EkipBatarejka5());
    }
    public void StartTopor()
    {
        StartCoroutine(EkipTopor());
    }
    public void StartShotGun()
    {
        StartCoroutine(EkipShotGun());
    }

    /// <summary>
    /// Toggle: if the pistol is not held and no other weapon is, the icon is activated and the flag
    /// set; otherwise the refusal notice shows.
    /// </summary>
    public IEnumerator EkipPistol()
    {
        
            if (!Pistol)
            {

                // All four other flags must be false; any one set sends control to the refusal
                // branch.
                if (Lom == false && Nozh == false && ShotGun == false && Topor == false)
                {

                    Ikonka.SetActive(true);

                    Pistol = true;
                }
                else
                {
                    MessegeSnimite.SetActive(true);
                    yield return new WaitForSeconds(1.5f);
                    MessegeSnimite.SetActive(false);
                }
            }




            else
            {
                // Unequipping hides the icon's image first and clears the flag only after 1 s, so
                // during that second the weapon still counts as held and other equips are refused.
                // The image is re-enabled after the object is deactivated, so the slot looks
                // normal the next time it is activated.
                Ikonka.GetComponent<Image>().enabled = false;
                yield return new WaitForSeconds(1f);
                Pistol = false;

                Ikonka.SetActive(false);

                Messege.SetActive(false);
                Ikonka.GetComponent<Image>().enabled = true;
            }
        
    }
    /// <summary>
    /// Same toggle as EkipPistol, with ShotGun as the flag.
    /// </summary>
    public IEnumerator EkipShotGun()
    {

        if (!ShotGun)
        {

            if (Lom == false && Nozh == false  && Pistol == false && Topor == false)
            {

                Ikonka.SetActive(true);

                ShotGun = true;
            }
            else
            {
                MessegeSnimite.SetActive(true);
                yield return new WaitForSeconds(1.5f);
                MessegeSnimite.SetActive(false);
            }
        }




        else
        {
            Ikonka.GetComponent<Image>().enabled = false;
            yield return new WaitForSeconds(1f);
            ShotGun = false;

            Ikonka.SetActive(false);

            Messege.SetActive(false);
            Ikonka.GetComponent<Image>().enabled = true;
        }

    }
    /// <summary>
    /// Same toggle as EkipPistol, with Lom as the flag.
    /// </summary>
    public IEnumerator EkipLom()
    {
      
            if (!Lom)
            {
             
                if (Pistol == false && Nozh == false && ShotGun == false && Topor == false)
                {

                    Ikonka.SetActive(true);

                    Lom = true;
                }
                else
                {
                    MessegeSnimite.SetActive(true);
                    yield return new WaitForSeconds(1.5f);
                    MessegeSnimite.SetActive(false);
                }
            }



            else
            {
               
                Ikonka.GetComponent<Image>().enabled = false;
                yield return new WaitForSeconds(1f);
               
                Lom = false;

                Ikonka.SetActive(false);

                Messege.SetActive(false);
                Ikonka.GetComponent<Image>().enabled = true;
              
            }
        
    }
    /// <summary>
    /// Same toggle as EkipPistol, with Nozh as the flag.
    /// </summary>
    public IEnumerator EkipNozh()
    {
       
            if (!Nozh)
            {
               
                if (Pistol == false && Lom == false && ShotGun == false && Topor == false)
                {

                    Ikonka.SetActive(true);

                    Nozh = true;
                }
                else
                {
                    MessegeSnimite.SetActive(true);
                    yield return new WaitForSeconds(1.5f);
                    MessegeSnimite.SetActive(false);
                }
            }



            else
            {
               
                Ikonka.GetComponent<Image>().enabled = false;
                yield return new WaitForSeconds(1f);
               
                Nozh = false;

                Ikonka.SetActive(false);

                Messege.SetActive(false);
                Ikonka.GetComponent<Image>().enabled = true;
             
            }
        
    }

    /// <summary>
    /// Same toggle as EkipPistol, with Topor as the flag.
    /// </summary>
    public IEnumerator EkipTopor()
    {

        if (!Topor)
        {

            if (Pistol == false && Lom == false && Nozh == false && ShotGun == false)
            {

                Ikonka.SetActive(true);

                Topor = true;
            }
            else
            {
                MessegeSnimite.SetActive(true);
                yield return new WaitForSeconds(1.5f);
                MessegeSnimite.SetActive(false);
            }
        }



        else
        {
            Ikonka.GetComponent<Image>().enabled = false;
            yield return new WaitForSeconds(1f);
            Topor = false;

            Ikonka.SetActive(false);

            Messege.SetActive(false);
            Ikonka.GetComponent<Image>().enabled = true;
        }

    }
    public IEnumerator EkipBatarejka()
    {

        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        // Example: Energy 1.0 is refilled to 2.5, while Energy 2.45 is refused with the
        // full-battery notice.
        if (Player.GetComponent<Batarejki>().Energy < 2.4f)

        {

            Player.GetComponent<Batarejki>().Energy = 2.5f;





            // "Skolko" goes down by one; a missing key reads as 0, giving -1.
            PlayerPrefs.SetInt("Skolko", PlayerPrefs.GetInt("Skolko") - 1);
            // A slot state of 2 becomes 3; any other state, including a missing key, becomes 4.
            if (PlayerPrefs.GetInt("Batarejka1") == 2)
            {

                PlayerPrefs.SetInt("Batarejka1", 3);

            }
            else
            {
                PlayerPrefs.SetInt("Batarejka1", 4);
            }





            // This first battery hides both the message image and the icon image and renames the
            // icon to "Items1", but leaves the icon object in place.
            Messege.GetComponent<Image>().enabled = false;
            Ikonka.name = "Items1";
            Ikonka.GetComponent<Image>().enabled = false;
        }
        else
        {
            MessegeBatarejaFull.SetActive(true);
            yield return new WaitForSeconds(3f);
            MessegeBatarejaFull.SetActive(false);
        }

    }
    /// <summary>
    /// Same as EkipBatarejka but with key "Batarejka2"; it renames Messege rather than Ikonka and
    /// destroys the icon one second after hiding it.
    /// </summary>
    public IEnumerator EkipBatarejka2()
    {

        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        if (Player.GetComponent<Batarejki>().Energy < 2.4f)

        {

            Player.GetComponent<Batarejki>().Energy = 2.5f;





            PlayerPrefs.SetInt("Skolko", PlayerPrefs.GetInt("Skolko") - 1);
            if (PlayerPrefs.GetInt("Batarejka2") == 2)
            {
                PlayerPrefs.SetInt("Batarejka2", 3);
            }
            else
            {
                PlayerPrefs.SetInt("Batarejka2", 4);
            }
            Messege.GetComponent<Image>().enabled = false;
            Messege.name = "Items1";
            Ikonka.GetComponent<Image>().enabled = false;
            // The wait leaves the hidden icon in place for a second before Destroy removes it.
            yield return new WaitForSeconds(1f);
            Destroy(Ikonka);
        }
        else
        {
            MessegeBatarejaFull.SetActive(true);
            yield return new WaitForSeconds(3f);
            MessegeBatarejaFull.SetActive(false);
        }
    }
        /// <summary>
        /// Same as EkipBatarejka2, with key "Batarejka3".
        /// </summary>
        public IEnumerator EkipBatarejka3()
    {

        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        if (Player.GetComponent<Batarejki>().Energy < 2.4f)

        {

            Player.GetComponent<Batarejki>().Energy = 2.5f;





            PlayerPrefs.SetInt("Skolko", PlayerPrefs.GetInt("Skolko") - 1);
            if (PlayerPrefs.GetInt("Batarejka3") == 2)
            {
                PlayerPrefs.SetInt("Batarejka3", 3);
            }
            else
            {
                PlayerPrefs.SetInt("Batarejka3", 4);
            }
            Messege.GetComponent<Image>().enabled = false;
            Messege.name = "Items1";
            Ikonka.GetComponent<Image>().enabled = false;
            yield return new WaitForSeconds(1f);
            Destroy(Ikonka);
        }
        else
        {
            MessegeBatarejaFull.SetActive(true);
            yield return new WaitForSeconds(3f);
            MessegeBatarejaFull.SetActive(false);
        }
    }
        /// <summary>
        /// Same as EkipBatarejka2, with key "Batarejka4".
        /// </summary>
        public IEnumerator EkipBatarejka4()
    {

        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        if (Player.GetComponent<Batarejki>().Energy < 2.4f)

        {

            Player.GetComponent<Batarejki>().Energy = 2.5f;





            PlayerPrefs.SetInt("Skolko", PlayerPrefs.GetInt("Skolko") - 1);
            if (PlayerPrefs.GetInt("Batarejka4") == 2)
            {
                PlayerPrefs.SetInt("Batarejka4", 3);
            }
            else
            {
                PlayerPrefs.SetInt("Batarejka4", 4);
            }
            Messege.GetComponent<Image>().enabled = false;
            Messege.name = "Items1";
            Ikonka.GetComponent<Image>().enabled = false;
            yield return new WaitForSeconds(1f);
            Destroy(Ikonka);
        }
        else
        {
            MessegeBatarejaFull.SetActive(true);
            yield return new WaitForSeconds(3f);
            MessegeBatarejaFull.SetActive(false);
        }
    }
        /// <summary>
        /// Same as EkipBatarejka2, with key "Batarejka5".
        /// </summary>
        public IEnumerator EkipBatarejka5()
    {

        GameObject Player = GameObject.FindGameObjectWithTag("Player");

        if (Player.GetComponent<Batarejki>().Energy < 2.4f)

        {

            Player.GetComponent<Batarejki>().Energy = 2.5f;





            PlayerPrefs.SetInt("Skolko", PlayerPrefs.GetInt("Skolko") - 1);
            if (PlayerPrefs.GetInt("Batarejka5") == 2)
            {
                PlayerPrefs.SetInt("Batarejka5", 3);

            }
            else
            {
                PlayerPrefs.SetInt("Batarejka5", 4);
            }
            Messege.GetComponent<Image>().enabled = false;
            Messege.name = "Items1";
            Ikonka.GetComponent<Image>().enabled = false;
            yield return new WaitForSeconds(1f);
            Destroy(Ikonka);
        }
        else
        {
            MessegeBatarejaFull.SetActive(true);
            yield return new WaitForSeconds(3f);
            MessegeBatarejaFull.SetActive(false);
        }
    }




}
