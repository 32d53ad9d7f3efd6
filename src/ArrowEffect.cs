using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Pulses the arrow by scaling x to 0.98 and back, looping linearly forever.
		iTween.ScaleTo(gameObject,iTween.Hash("x",.98 ,"loopType", iTween.LoopType.pingPong, "speed", .1f,"easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
