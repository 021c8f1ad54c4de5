/*
 * Switches an NPC's legacy Animation between a walk clip and an idle clip by comparing its
 * position with last frame's, and can set both clips' playback speeds once at start.
 */
using UnityEngine;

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
			// These speeds stay in force, because Update only crossfades and never changes them.
			GetComponent<Animation>()[walkAnim.name].speed = walkAnimSpeedModifier;
			GetComponent<Animation>()[idleAnim.name].speed = idleAnimSpeedModifier;
		}
	}

	// Walks while the object moves, idles while it stands.
	void  Update (){
		// Any nonzero movement since the previous frame, however small, selects walking.
		if(Vector3.Distance(transform.position, lastPos) > 0){
			GetComponent<Animation>().CrossFade(walkAnim.name);
		} else {
			GetComponent<Animation>().CrossFade(idleAnim.name);
		}
		lastPos = transform.position;
	}
}
