/*
 * Tracks player health, draws it on the HealthBar image each frame, and shows the failure screen
 * once health reaches zero or below. Triggers mark the final point, or at the start point switch
 * on every child of Enemies.
 */
using UnityEngine;

public class Player_health : MonoBehaviour {
    float Inital_Health;
    public float health=100;
    public int Decrease_Health = 5;
    public float value = 1;

    // Use this for initialization
    void Start () {
        Inital_Health = health;
	}
	
	// Update is called once per frame
	void Update () {
        GameObject.Find("HealthBar").GetComponent<UnityEngine.UI.Image>().fillAmount = value;
        if (health <= 0)
        {
            GameObject.Find("GamePlay").GetComponent<GamePlay>().Level_Faild.SetActive(true);
            GameObject.Find("GamePlay").GetComponent<GamePlay>().gamestop=true;
        }
	}

   public void Health_Update()
    {
        health=health-Decrease_Health;
        // The fill is the fraction of starting health: starting at 100, two hits of 5 give 90/100
        // = 0.9.
        value = (health/Inital_Health);
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag.Equals("Final_Point"))
        {
            GameObject.Find("GamePlay").GetComponent<GamePlay>().Final_Point = true;
        }
        if (other.gameObject.tag.Equals("Start_Point"))
        {
            // Deactivating the start point stops it from triggering the enemy activation again.
            other.gameObject.SetActive(false);
            for(int a=0; a< GameObject.Find("Enemies").transform.childCount; a++)
            {
                GameObject.Find("Enemies").transform.GetChild(a).gameObject.SetActive(true);
            }
        }

    }
}
