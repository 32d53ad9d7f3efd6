using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

    // Use this for initialization
    void Start () {
        StartCoroutine(Goto_Main_Menu());
        print("Start");
    }

    /// <summary>
    /// Shows the splash for three seconds, then loads the main menu.
    /// </summary>
    IEnumerator Goto_Main_Menu()
    {
        print("Start 2");
        yield return new WaitForSeconds(3);
        print("Start 3");
        Application.LoadLevel("MainMenu");

    }
    
    // Update is called once per frame
    void Update () {
        // Keeps normal time so the scaled wait cannot stall.
        Time.timeScale = 1;

    }
}
