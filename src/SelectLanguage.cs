/*
 * Hides the language picker on wake when a stored language is persian, arabic or english;
 * otherwise it nearly stops game time. Disabling it plays the logo animation.
 */
using UnityEngine;

    public class SelectLanguage : MonoBehaviour
    {
        public Transform logo;

        void Awake ()
        {
            string x = PlayerPrefs.GetString("Language");
            if (x == "persian" || x == "arabic" || x == "english")
            {
                gameObject.SetActive(false);
            }
            else
            {
                Time.timeScale = 0.00001f;
            }
        }
 
        void OnDisable ()
        {
            if( logo){ logo.animation.Play(); }
        }
    }
