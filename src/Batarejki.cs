/*
 * Drains flashlight battery charge on a fixed timer and feeds the remaining charge into whichever
 * of three flashlight brightness modes is active, showing the charge as text. Fon1 is checked
 * first, then Fon2, then Fon3, so only one mode drains per tick.
 */
using UnityEngine;
using UnityEngine.UI;


public class Batarejki : MonoBehaviour {

    /// <summary>
    /// Static, so the interval and the last-tick time are shared by every instance of this
    /// component.
    /// </summary>
    static public float timeInterval;
    
    static public float time=0;
    
    public MarganieFonarika FonLow;
    public MarganieFonarika FonMedium;
    public MarganieFonarika FonHigh;

	public GameObject Fon1;
	public GameObject Fon2;
	public GameObject Fon3;

    public float SpeedRazrjadki;
    public Text TextZarjad;

    
	
	/// <summary>
	/// Starts at 2.5; Ekip also refills it to 2.5.
	/// </summary>
	public float Energy=2.5f;
	
	// Update is called once per frame
	void Update () {

        timeInterval = SpeedRazrjadki;

      
        // Example: Energy 2.5 with the low mode on gives Ia 2.5 and Ix 2.9, then Energy becomes
        // 2.499, shown as 2.50. When no mode is active or Energy is at or below 0.001, time is not
        // reset, so this check stays true every frame after that.
        if (Time.time - time >= timeInterval)
        {
          
                if (Fon1.activeInHierarchy)
                {
                     
                        if (Energy > 0.001f)
                        {
                            
                            FonLow.Ia = Energy;
                            FonLow.Ix=Energy + 0.4f;
                            Energy = Energy - 0.001f;
                            TextZarjad.text = "Заряд батареи: " + Energy.ToString("0.00");
                            time = Time.time;
                        }


                   
                }


                else if (Fon2.activeInHierarchy)
                {
                
                        if (Energy > 0.001f)
                        {
                           
                            FonMedium.Ia = Energy;
                            FonMedium.Ix = Energy + 0.4f;
                            Energy = Energy - 0.001f;
                        TextZarjad.text = "Заряд батареи: " + Energy.ToString("0.00");
                        time = Time.time;
                        }


                  
                }
                else if (Fon3.activeInHierarchy)
                {
                    
                        if (Energy > 0.001f)
                        {
                            
                            FonHigh.Ia = Energy;
                            FonHigh.Ix = Energy + 0.4f;
                            Energy = Energy - 0.001f;
                        TextZarjad.text = "Заряд батареи: " + Energy.ToString("0.00");
                        time = Time.time;
                        }

              
                }
            

			
			
		}
		
	}
}
