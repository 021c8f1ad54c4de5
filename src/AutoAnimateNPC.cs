using UnityEngine;

/// <summary>
/// Unity adds a NavMeshAgent when this script is added, and won't remove the agent while the script
/// is on the object.
/// </summary>
[RequireComponent (typeof(NavMeshAgent))]

public class AutoAnimateNPC : MonoBehaviour {

	private Vector3 lastPos;

	public AnimationClip walkAnim;
	public AnimationClip idleAnim;
	public bool overrideAnimationSpeeds = false;
	public float idleAnimSpeedModifier = 1.0f;
	public float walkAnimSpeedModifier = 1.0f;


	// Use this for initialization
	void  Start (){
		lastPos = transform.position;
		if(overrideAnimationSpeeds){
		}
	}
}
