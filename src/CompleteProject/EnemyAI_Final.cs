/*
 * Drives a car forward at a random speed, steering away from Obstacle- or Car-tagged objects seen
 * by four forward raycasts and easing toward a fixed heading when the road is clear. Each frame it
 * first removes the car once it is more than 25 units behind the Player-tagged object on z, or
 * below y = -1, and lowers EnemyManager.carCount to balance the increment made at spawn. The
 * isThereAnyThing flag lasts between frames: ray hits set it and a sideways obstacle check clears
 * it.
 */
using UnityEngine;


namespace CompleteProject
{
	public class EnemyAI_Final : MonoBehaviour {

		public EnemyManager enemyManager;
		int range;
		float speed;
		bool isThereAnyThing;
		public GameObject player;
		float rotationSpeed;
		RaycastHit hit;
		bool leftTurn;
		bool rightTurn;
		private bool carStraight;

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
			if (player == null) 
			{
				return;
			}
			// Example: a car at z = 100 with the player at z = 130 gives 125 < 130, so the car is
			// removed.
			if (transform.position.z + 25f < player.transform.position.z) 
			{
				// Destroy takes effect at frame end, so the return stops this frame's movement and
				// steering.
				Destroy (transform.gameObject);
				enemyManager.carCount -= 1;
				return;
			}
			if (transform.position.y < -1f) 
			{
				Destroy (transform.gameObject);
				enemyManager.carCount -= 1;
				return;
			}
			if(isThereAnyThing == false)
			{
				Vector3 NewDirection = new Vector3 (0, 0, 0);
				Quaternion newRotation = Quaternion.LookRotation (NewDirection);
				// The blend factor is Time.deltaTime, so at 60 fps each frame closes about a
				// sixtieth of the remaining angle to the target rotation.
				transform.rotation = Quaternion.Slerp (transform.rotation, newRotation, Time.deltaTime);
				isThereAnyThing = false;
			}
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			Transform front = transform;
			Transform back = transform;
			// Raycast uses only this vector's direction, and range caps the ray at 20 units. A hit
			// here turns the car right at 10 degrees per second, and the mirrored ray below turns
			// it left.
			if(Physics.Raycast(front.position, transform.right * -0.5f  + transform.forward *20f, out hit , range))
			{
					
				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Car")
				{
					isThereAnyThing = true;
					Debug.Log ("Left Ray Cast ");
					transform.Rotate(Vector3.up,10 * Time.smoothDeltaTime);
				}
			}
			if(Physics.Raycast(back.position, (transform.right * 0.5f )+ transform.forward *20f, out hit , range))
			{


				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Car")
				{
					//Rotate
					transform.Rotate(Vector3.up, -10 * Time.smoothDeltaTime);
					isThereAnyThing = true;
					Debug.Log ("Right Raycast");
				}
			}
			// The outer rays start half a unit to the side, reach 40 units and turn twice as fast.
			// Hits on opposite sides in the same frame partly cancel.
			if(Physics.Raycast(front.position + (transform.right * -0.5f ),(transform.right * -2f)+ transform.forward *24f, out hit , range*2))
			{


				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Car")
				{
					isThereAnyThing = true;
					//Rotate Right
					Debug.Log ("Most Left Ray Cast ");
					transform.Rotate(Vector3.up, 20 * Time.smoothDeltaTime);
				}
			}
			if(Physics.Raycast(back.position + (transform.right * 0.5f ),(transform.right * 2f)+ transform.forward *24f, out hit , range*2))
			{


				if(hit.collider.gameObject.tag == "Obstacle" || hit.collider.gameObject.tag == "Car")
				{
					isThereAnyThing = true;
					Debug.Log ("Most Left Ray Cast ");

					transform.Rotate(Vector3.up, -20 * Time.smoothDeltaTime);
				}
			}
			// With ||, the left ray is cast only when the right one misses, so hit describes
			// whichever ray struck.
			if(Physics.Raycast(transform.position - transform.forward*2.2f,  transform.right * 4f, out hit, range) || 
				Physics.Raycast(transform.position - transform.forward*2.2f,  transform.right * -4f, out hit, range))
			{
				if(hit.collider.gameObject.tag == "Obstacle" )
				{
					isThereAnyThing = false;
					carStraight = true;
				}
				else 
				{
					carStraight = false;
				}
			}

			
			Debug.DrawRay (transform.position, (transform.right * -0.5f) + transform.forward * 20f, Color.red);
			Debug.DrawRay (transform.position + transform.right * -0.5f, (transform.right * -2f) + transform.forward * 24f, Color.yellow);
			
			Debug.DrawRay (transform.position, (transform.right * 0.5f) + transform.forward * 20f, Color.red);
			Debug.DrawRay (transform.position + transform.right * 0.5f, (transform.right * 2f) + transform.forward * 24f, Color.yellow);


			Debug.DrawRay(transform.position -transform.forward*2.2f , transform.right * 2f, Color.blue);
			Debug.DrawRay(transform.position - transform.forward*2.2f,  -transform.right * 2f, Color.blue);

		}
		void OnCollisionEnter(Collision col)
		{
			if(col.gameObject.tag == "Car")
			{
				Destroy(col.gameObject);
			}
		}
	}
}
