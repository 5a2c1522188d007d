/*
 * Shows exactly one of the child objects Ar and Eng at Awake, choosing Ar only when the saved int
 * under key "Ar" equals 1.
 */
using UnityEngine;

public class Languge : MonoBehaviour {
    private GameObject Ar;
    private GameObject Eng;

    void Awake () {
        Ar = transform.Find("Ar").gameObject;
        Eng = transform.Find("Eng").gameObject;
        

        if (SaveLoad.GetInt("Ar") == 1)
        {
            Ar.SetActive(true);
            Eng.SetActive(false);
        }
        else
        {

            Ar.SetActive(false);
            Eng.SetActive(true);
        }
    }
}
