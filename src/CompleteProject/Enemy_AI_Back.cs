/*
 * Drives a car in reverse along its local -z at a random speed, with the same despawn checks and
 * carCount bookkeeping as EnemyAI_Final. Steering comes from rays cast backward. A straight rear
 * ray that meets an Obstacle turns the car by 50 degrees per second, in a direction set by which
 * side of x = 0.1 it is on. Four angled rays turn it away from Obstacle- or Car-tagged objects and
 * set isThereAnyThing. A side check clears that flag so the car eases back toward its fixed
 * heading on later frames.
 */
using UnityEngine;

namespace CompleteProject
{
	public class Enemy_AI_Back : MonoBehaviour {

		public EnemyManager enemyManager;
		int range;
		float speed;
		bool isThereAnyThing;
		public GameObject player;
		float rotationSpeed;
		RaycastHit hit;
		bool leftTurn;
		bool rightTurn;

		// Use this for initialization
		void Start () 
		{
			
			enemyManager = GameObject.Find ("EnemyManager").GetComponent<EnemyManager> ();
			range = 20;
			speed = Random.Range (10f, 30f);
			rotationSpeed = 50f;
		}
		
		// Update is called once per frame
		void Update () 
		{
			player = GameObject.FindGameObjectWithTag ("Player");
			if (player == null) //If Player Dies the AI Logic Doesn't Run
				return;
			if (transform.position.z + 25f < player.transform.position.z) //If Car Goes Behind Player Slowly Destroy
			{
				Destroy (transform.gameObject);
				enemyManager.carCount -= 1;
				return;
			}
			if (transform.position.y < -1f) // If Car Goes Below Y Position DESTROY 
			{
				Destroy (transform.gameObject);
				enemyManager.carCount -= 1;
				return;
			}
			if(isThereAnyThing == false) //If road Empty Look Forward
			{
				Vector3 NewDirection = new Vector3 (0, 0, 0);
				Quaternion newRotation = Quaternion.LookRotation (NewDirection);
				// The blend factor is Time.deltaTime, so at 30 fps each frame closes about a
				// thirtieth of the gap to the target rotation.
				transform.rotation = Quaternion.Slerp (transform.rotation, newRotation, Time.deltaTime);
				isThereAnyThing = false;
			}

			//Reverse

			if(Physics.Raycast(transform.position, -transform.forward * 8f, out hit , range) && hit.collider.gameObject.tag == "Obstacle")
			{
				// This runs only when the rear ray, capped at 20 units, meets an Obstacle. A car
				// exactly at x = 0.1 is not turned.
				if(transform.position.x < 0.1) //If car is less than X  = 0 Rotate Right
				{
					transform.Rotate(Vector3.up,rotationSpeed * Time.smoothDeltaTime);
				}
				else if(transform.position.x > 0.1) // If car is greater than 0 Rotate Left
				{
					transform.Rotate(Vector3.up,-rotationSpeed * Time.smoothDeltaTime);
				}
				Debug.DrawRay(transform.position, transform.forward, Color.white);
				
			}
			// Movement comes after the rear check, so this frame's turn already shapes this
			// frame's step. At speed 20 and 50 fps, the car moves 0.4 units.
			transform.Translate(-Vector3.forward * Time.deltaTime * speed);

			Transform front = transform;
			Transform back = transform;

			// These rays point behind the car, which is its direction of travel, and all are
			// capped at 20 units. Outer rays turn at 20 degrees per second and inner ones at 10,
			// each opposite to its mirror, so matching hits on both sides cancel.
			if(Physics.Raycast(front.position + (transform.right * -0.5f ),(transform.right * -2f)+ transform.forward *-20f, out hit , range))
			{
					
					
				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Car")
				{
					isThereAnyThing = true;
					Debug.Log ("Most Left Ray Cast ");
					transform.Rotate(Vector3.up, -20 * Time.smoothDeltaTime);
				}
			}
			if(Physics.Raycast(back.position, (transform.right * 0.5f )+ transform.forward *-20f, out hit , range))
			{
					
					
				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Car")
				{
					//Rotate
					transform.Rotate(Vector3.up,10 * Time.smoothDeltaTime);
					isThereAnyThing = true;
					Debug.Log ("Right Raycast");
				}
			}
			
			if(Physics.Raycast(back.position + (transform.right * 0.5f ),(transform.right * 2f)+ transform.forward *-20f, out hit , range))
			{
					
					
				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Car")
				{
					isThereAnyThing = true;
					Debug.Log ("Most Right Ray Cast ");
					transform.Rotate(Vector3.up, 20 * Time.smoothDeltaTime);
				}
			}
			
			if(Physics.Raycast(front.position, transform.right * -0.5f  + transform.forward *-20f, out hit , range))
			{
					
				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Car")
				{
					isThereAnyThing = true;
					Debug.Log ("Left Ray Cast ");
					transform.Rotate(Vector3.up,-10 * Time.smoothDeltaTime);
				}
			}
			
			// With ||, the second ray is cast only if the first misses, so hit reflects the ray
			// that struck. An Obstacle, Wall or Car beside the car clears isThereAnyThing.
			if(Physics.Raycast(transform.position - transform.forward*2.2f,  transform.right * 4f, out hit, range) || 
				Physics.Raycast(transform.position - transform.forward*2.2f,  transform.right * -4f, out hit, range))
			{
				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Wall" || hit.collider.gameObject.tag == "Car")
				{
					isThereAnyThing = false;
				}
			}
			
		
			Debug.DrawRay (transform.position, (transform.right * -0.5f) + transform.forward * -20f, Color.red);
			Debug.DrawRay (transform.position + transform.right * -0.5f, (transform.right * -2f) + transform.forward * -20f, Color.yellow);
			
			Debug.DrawRay (transform.position, (transform.right * 0.5f )+ transform.forward *-6f, Color.red);
			Debug.DrawRay (transform.position + transform.right * 0.5f, (transform.right * 2f) + transform.forward * -20f, Color.yellow);
			
			Debug.DrawRay(transform.position +transform.forward*2.2f , transform.right * 4f, Color.blue);
			Debug.DrawRay(transform.position + transform.forward*2.2f,  -transform.right * 4f, Color.blue);
			
		}
	}
}
