/*
 * Runs the level-selection screen. On Start, a coroutine reads saved unlock flags for levels 2 to
 * 10 through PlayerPrefsX, opens the matching buttons, and then slides the "Container" object into
 * view. Select_Level stores the chosen level in GameManager.Instance and loads the scene named
 * "Level" plus that number. Other handlers go back to the main menu or toggle the saved sound
 * setting.
 */
using UnityEngine;
using System.Collections;

public class Level_Selection : MonoBehaviour {

	public static int Counter;
	public GameObject Loading;

	void Start(){
	
		StartCoroutine(Set_Scene());
		
	}

	void Update(){

		// Reset every frame so this screen runs at normal speed even if an earlier scene left time
		// scaled.
		Time.timeScale = 1;

	}
	IEnumerator Set_Scene(){

		yield return new WaitForSeconds(0f);
		// With a default of true, a missing key leaves the level locked. Only a stored false
		// unlocks it.
		if(!PlayerPrefsX.GetBool("level2",true)){
			lockCheck(2);

		}
		if(!PlayerPrefsX.GetBool("level3",true)){

			lockCheck(3);

		}
		if(!PlayerPrefsX.GetBool("level4",true)){

			lockCheck(4);

		}
		if(!PlayerPrefsX.GetBool("level5",true)){
			lockCheck(5);

		}
		if(!PlayerPrefsX.GetBool("level6",true)){

			lockCheck(6);

		}
		if(!PlayerPrefsX.GetBool("level7",true)){
			lockCheck(7);
		}
		if(!PlayerPrefsX.GetBool("level8",true)){

			lockCheck(8);

		}
		if(!PlayerPrefsX.GetBool("level9",true)){
			
			lockCheck(9);

		}
		if(!PlayerPrefsX.GetBool("level10",true)){
			lockCheck(10);

		}
		
		
		yield return new WaitForSeconds(0.3f);
		iTween.MoveTo(GameObject.Find("Container"), iTween.Hash("x" , 0 , "time" , 2,"easeType", iTween.EaseType.easeOutBack));

	}

	private void lockCheck(int i){
		GameObject gm = GameObject.Find("Lock" + i);
		// Enabling the BoxCollider on the lock's grandparent makes that level button clickable,
		// and hiding the lock removes the overlay.
		gm.transform.parent.parent.GetComponent<BoxCollider>().enabled = true;
		gm.SetActive(false);


	}

	public void Select_Level(tk2dUIItem gm){


		// The button's tag must be a level number: tag "4" loads scene "Level4", and a non-numeric
		// tag makes int.Parse throw.
		GameManager.Instance.selected_Level = int.Parse (gm.tag);
		Loading.SetActive(true);
		Application.LoadLevel("Level" + GameManager.Instance.selected_Level);
		
		
	}

	IEnumerator Loading_Effect(){
		for(int i = 0; i < GameObject.Find("Loading").transform.childCount; i++){

			GameObject.Find("Loading").transform.GetChild(i).gameObject.SetActive(true);

		}
		
		iTween.ScaleTo(GameObject.Find("Line2") , iTween.Hash("x" , 1.56 , "time" , 2,"easeType", iTween.EaseType.linear));
		
		yield return new WaitForSeconds(2);	
		
		Application.LoadLevel("Level" + GameManager.Instance.selected_Level);
		
	}

	void Goto_MainMenu(){



		if(PlayerPrefsX.GetBool("removeAds"))
		{
			AdManager.Ads();
		}
		Application.LoadLevel("MainMenu");



	}

	public void Sound_On_Off(){

		if(PlayerPrefsX.GetBool("sound")){
			PlayerPrefsX.SetBool("sound" , false);
			GameObject.Find("BG_Sound").GetComponent<AudioSource>().Stop();
			GameObject.Find("Btn_Sound").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("off");
		}
		else{
			
			PlayerPrefsX.SetBool("sound" , true);
			GameObject.Find("BG_Sound").GetComponent<AudioSource>().Play();
			GameObject.Find("Btn_Sound").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("on");
		}


	}
	

}
