using UnityEngine;

public class MoveSample : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Tweens x to 2, ping-ponging with exponential easing after 0.1 seconds.
		iTween.MoveTo(gameObject,iTween.Hash("x",2,"easeType","easeInOutExpo","loopType","pingPong","delay",.1));
	}
	
	// Update is called once per frame
	void Update () {

	}
}
