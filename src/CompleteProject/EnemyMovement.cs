using UnityEngine;

namespace CompleteProject
{
	/// <summary>
	/// Sends the NavMeshAgent toward the Target-tagged object every frame.
	/// </summary>
	public class EnemyMovement : MonoBehaviour
    {
        public Transform player;                   // Reference to the player's position.
        public  EnemyManager enemyManager;
        NavMeshAgent nav;                // Reference to the nav mesh agent.


        void Awake ()
        {
            // Set up the references.
            nav = GetComponent<NavMeshAgent> ();
            // The target is found once, here in Awake. If nothing is tagged Target, this line
            // throws.
            player = GameObject.FindGameObjectWithTag ("Target").transform;
        }


        void Update ()
        {
               //... set the destination of the nav mesh agent to the player.
               nav.SetDestination (player.transform.position);
        }
    }
}
