/*
 * Drives the store screen. On start, and on each Sound_On_Off, it matches BG_Sound playback and
 * the Btn_Sound sprite to the saved "sound" flag. select_Gun shows the chosen gun's sprite under a
 * lock overlay, and Goto_MainMenu loads the main menu scene. The Lock and TXT sprites are shown
 * first and hidden only for gun 1, or for a gun whose weaponN flag is stored false.
 */
using UnityEngine;

public class Store : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Start only reads the flag; Sound_On_Off writes it, and both branches here mirror its on
        // and off states.
        if (PlayerPrefsX.GetBool("sound"))
        {

            GameObject.Find("BG_Sound").GetComponent<AudioSource>().Play();
            GameObject.Find("Btn_Sound").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("on");
        }
        else
        {
            GameObject.Find("BG_Sound").GetComponent<AudioSource>().Stop();
            GameObject.Find("Btn_Sound").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("off");
        }
    }

    // Update is called once per frame
    void Update () {

	}
    /// <summary>
    /// The tk2d item's tag carries the gun number: tag "3" loads the Resources sprite named gun3
    /// and checks weapon3.
    /// </summary>
    public void select_Gun(tk2dUIItem gm)
    {

        // Showing the lock first means any tag the switch does not handle, including numbers
        // outside 1 to 8, stays locked.
        GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = true;
        string gun_Name = "gun" + gm.gameObject.tag;
        GameObject.Find("Gun").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(gun_Name);

        // A tag that is not an integer makes int.Parse throw here, after the gun sprite has
        // already been swapped.
        switch (int.Parse(gm.gameObject.tag))
        {
            case 1:
                    GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = false;
             
                break;
            case 2:
                // The default of true makes a missing weapon key count as locked; only a stored
                // false hides the overlay.
                if ( !PlayerPrefsX.GetBool("weapon2", true))
                {
                    GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = false;
                }
                break;
            case 3:
                if (!PlayerPrefsX.GetBool("weapon3", true))
                {
                    GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = false;
                }
                break;
            case 4:
                if (!PlayerPrefsX.GetBool("weapon4", true))
                {
                    GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = false;
                }
                break;
            case 5:
                if (!PlayerPrefsX.GetBool("weapon5", true))
                {
                    GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = false;
                }
                break;
            case 6:
                if (!PlayerPrefsX.GetBool("weapon6", true))
                {
                    GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = false;
                }
                break;
            case 7:
                if (!PlayerPrefsX.GetBool("weapon7", true))
                {
                    GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = false;
                }
                break;
            case 8:
                if (!PlayerPrefsX.GetBool("weapon8", true))
                {
                    GameObject.Find("Lock").GetComponent<SpriteRenderer>().enabled = false;
                    GameObject.Find("TXT").GetComponent<SpriteRenderer>().enabled = false;
                }
                break;



        }
    }
    public void Sound_On_Off()
    {
        // Flips the saved flag and applies the new state at once, so the button sprite shows the
        // state just stored.
        if(PlayerPrefsX.GetBool("sound"))
        {
            PlayerPrefsX.SetBool("sound", false);
            GameObject.Find("BG_Sound").GetComponent<AudioSource>().Stop();
            GameObject.Find("Btn_Sound").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("off");
        }
        else
        {
            PlayerPrefsX.SetBool("sound", true);
            GameObject.Find("BG_Sound").GetComponent<AudioSource>().Play();
            GameObject.Find("Btn_Sound").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("on");
        }
    }
    public void Goto_MainMenu()
    {


        // Loads the scene by name; the MainMenu scene must be in the build's scene list for this
        // to succeed.
        Application.LoadLevel("MainMenu");
    }
}
