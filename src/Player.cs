/*
 * Lets the player board a nearby vehicle. Touching an object named Harvester_Dummy or Tractor
 * stores index 0 or 1 in GameManager.Instance.selected_Car and shows the enter button, and leaving
 * it hides the button. EnterInCar uses that index to swap the dummy child for the drivable one,
 * hand it to the camera and map, and switch controls.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    /// <summary>
    /// Looked up by name in Start, so a GamePlay object must exist before any trigger or EnterInCar
    /// call.
    /// </summary>
    GameObject gameplay;
   

    // Use this for initialization
    void Start () {
        gameplay = GameObject.Find("GamePlay");
    }

    // Update is called once per frame
    void Update () {
    
	}
    void OnTriggerEnter(Collider other)
    {


       
        if (other.gameObject.name.Equals("Harvester_Dummy"))
        {
            GameManager.Instance.selected_Car = 0;
            gameplay.GetComponent<GamePlay>().Btn_Car_Enter.SetActive(true);
            
        }
        if (other.gameObject.name.Equals("Tractor"))
        {
            GameManager.Instance.selected_Car = 1;
            gameplay.GetComponent<GamePlay>().Btn_Car_Enter.SetActive(true);
        }


    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name.Equals("Harvester_Dummy"))
        {
            gameplay.GetComponent<GamePlay>().Btn_Car_Enter.SetActive(false);
        }
        if (other.gameObject.name.Equals("Tractor"))
        {
            gameplay.GetComponent<GamePlay>().Btn_Car_Enter.SetActive(false);
        }
    }

    public void EnterInCar()
    {
        // Children are chosen by position, so DummyCar and Cars must list the harvester first and
        // the tractor second.
        gameplay.GetComponent<GamePlay>().DummyCar.transform.GetChild(GameManager.Instance.selected_Car).gameObject.SetActive(false);
        gameplay.GetComponent<GamePlay>().Cars.transform.GetChild(GameManager.Instance.selected_Car).gameObject.SetActive(true);
        gameplay.GetComponent<GamePlay>().Btn_Car_Enter.SetActive(false);
        gameplay.GetComponent<GamePlay>().Rcc_Camera.GetComponent<RCC_Camera>().playerCar = gameplay.GetComponent<GamePlay>().Cars.transform.GetChild(GameManager.Instance.selected_Car);
        FindObjectOfType<MapCanvasController>().playerTransform = gameplay.GetComponent<GamePlay>().Cars.transform.GetChild(GameManager.Instance.selected_Car);
        gameplay.GetComponent<GamePlay>().Set_Car_Controls();

    }
}
