using UnityEngine;

public class Task2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

   /// <summary>
   /// Only a collider tagged Tractor counts. The collider is then disabled, so each piece adds to
   /// Counter once.
   /// </summary>
   void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Tractor")
        {
            GetComponent<MeshRenderer>().enabled = true;
            GetComponent<BoxCollider>().enabled = false;
            FindObjectOfType<Task2_Controler>().Counter++;
        }
    }
}
