using UnityEngine;

/// <summary>
/// The level's controller, on the object named "GamePlay"; its objects are set in the scene.
/// </summary>
public class GamePlay : MonoBehaviour {

	public GameObject Btn_Car_Enter;
	public GameObject DummyCar;
	public GameObject Cars;
	public GameObject Rcc_Camera;
	public GameObject Level_Faild;
	public GameObject Player_Controls;
	public GameObject Car_Controls;
	public bool gamestop;
	public bool Final_Point;

	public void Set_Car_Controls(){
		Player_Controls.SetActive(false);
		Car_Controls.SetActive(true);
	}
}
