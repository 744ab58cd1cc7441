/*
 * On start, deletes each listed pref holding 1 or 4 and turns 3 into 2; missing keys read as 0
 * and, like other values, are left alone.
 */
using UnityEngine;

public class ObnuleniePPPodborStart : MonoBehaviour
{
    public string[] NamePP;

    void Start()
    {        
        for(int i = 0; i < NamePP.Length; i++)
        {
            if (PlayerPrefs.GetInt(NamePP[i]) == 1 || PlayerPrefs.GetInt(NamePP[i]) == 4)
            {              
                PlayerPrefs.DeleteKey(NamePP[i]);
            }

            if (PlayerPrefs.GetInt(NamePP[i]) == 3)
            {
                PlayerPrefs.SetInt(NamePP[i], 2);

            }
        }
    }
}
