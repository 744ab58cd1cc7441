/*
 * Inventory-slot component that forwards a slot action to the player's Ekip. Each Act method first
 * hands over this slot's icon and message objects, then starts the matching weapon or battery
 * routine. The Player-tagged object is looked up once in Start, so these methods work only after
 * Start has run.
 */
using UnityEngine;

public class EkipItems : MonoBehaviour {

    public GameObject Ikonka;
    public GameObject Messege;
    GameObject Player;

    // Use this for initialization
    void Start () {
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    public void Act()
    {
        // Both fields must be set before the Start call, because a coroutine runs up to its first
        // yield immediately and uses them. Ekip holds a single pair, so each call replaces
        // whatever the previous slot left there.
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
        Player.GetComponent<Ekip>().StartEkipPistol();
    }
    public void ActLom()
    {
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
        Player.GetComponent<Ekip>().StartLom();
    }
    public void ActNozh()
    {
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
        Player.GetComponent<Ekip>().StartNozh();
    }
    public void ActShotGun()
    {
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
        Player.GetComponent<Ekip>().StartShotGun();
    }
    public void ActTopor()
    {
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
        Player.GetComponent<Ekip>().StartTopor();
    }

    /// <summary>
    /// The five battery methods differ only in which Ekip routine they start, and therefore which
    /// PlayerPrefs slot key gets updated.
    /// </summary>
    public void ActBatarejka()
    {

        
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
            Player.GetComponent<Ekip>().StartBatarejka();
       
    }
    public void ActBatarejka2()
    {

        
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
            Player.GetComponent<Ekip>().StartBatarejka2();
        
    }
    public void ActBatarejka3()
    {

        
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
            Player.GetComponent<Ekip>().StartBatarejka3();
        
    }
    public void ActBatarejka4()
    {

        
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
            Player.GetComponent<Ekip>().StartBatarejka4();
    
    }
    public void ActBatarejka5()
    {

       
        Player.GetComponent<Ekip>().Ikonka = Ikonka;
        Player.GetComponent<Ekip>().Messege = Messege;
            Player.GetComponent<Ekip>().StartBatarejka5();
       
    }


}
