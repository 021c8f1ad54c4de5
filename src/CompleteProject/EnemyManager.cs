/*
 * Spawns random car prefabs ahead on the road at a timed interval that shortens as the Distance
 * script's distanceTravelled passes 50, 75 and 125. It also copies the current stage into
 * ObjectPathCS.LapNumber. carCount rises with each spawn and is lowered by the car scripts when
 * they remove themselves.
 */
using UnityEngine;

namespace CompleteProject
{
	public class EnemyManager : MonoBehaviour
	{
		public ObjectPathCS ObPathCS;

		float spawnTime = 10f;		// The amount of time between each spawn.
		public  Distance distance;
		public GameObject[] enemy;			// The enemy prefabs to be spawned.
		public Transform spawnPoints;
		public Transform TargetSpawn;

		public int randomName;
		Vector3 spawnPosition;
		Vector3 targetSpawnPosition;
		Transform SpawnObstacle;
		NavMeshAgent nav;
		public int carCount = 0;

		int Lap;
		int LapNumber;
		
		
		void Start ()
		{
			LapNumber = 0;
			Lap = 10;
			ObPathCS = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<ObjectPathCS> ();
			distance = GameObject.FindGameObjectWithTag ("DistanceScript").GetComponent<Distance> ();
			// Call the Spawn function after a delay of the spawnTime and then continue to call after the same amount of time.
			InvokeRepeating ("Spawn", spawnTime, spawnTime);
		}
		void FixedUpdate()
		{
		    // LapNumber makes each stage fire once and in order. Each change cancels the repeating
		    // Spawn and restarts it, so the first spawn of a new stage waits its full interval.
		    // Example: at distance 60 while in stage 1, the second block moves to stage 2 and
		    // spawns every 4 seconds.
		    if(distance.distanceTravelled >= 0f && distance.distanceTravelled < 50f && LapNumber == 0)
			{
				LapNumber = 1;
				ObPathCS.LapNumber = 1;
				Lap = 1;
				CancelInvoke("Spawn");
				spawnTime = 5f;
				InvokeRepeating ("Spawn", spawnTime, spawnTime);
				Debug.Log ("............... L A P ............ " + Lap);
			}
			if(distance.distanceTravelled >= 50f && distance.distanceTravelled < 75f && LapNumber == 1)
			{
				LapNumber = 2;
				ObPathCS.LapNumber = 2;
				Lap = 1;
				CancelInvoke("Spawn");
				spawnTime = 4f;
				InvokeRepeating ("Spawn", spawnTime, spawnTime);
				Debug.Log ("............... L A P ............ " + Lap);
			}
			if(distance.distanceTravelled >= 75f && distance.distanceTravelled < 125f && LapNumber == 2)
			{
				LapNumber = 3;
				ObPathCS.LapNumber = 3;
				Lap = 1;
				CancelInvoke("Spawn");
				spawnTime = 3.5f;
				InvokeRepeating ("Spawn", spawnTime, spawnTime);
				Debug.Log ("............... L A P ............ " + Lap);
			}
			if(distance.distanceTravelled >= 125f &&  LapNumber == 3)
			{
				LapNumber = 4;
				ObPathCS.LapNumber = 4;
				Lap = 1;
				CancelInvoke("Spawn");
				spawnTime = 3.5f;
				InvokeRepeating ("Spawn", spawnTime, spawnTime);
				Debug.Log ("............... L A P ............ " + Lap);
			}
			
		}
		void Spawn ()
		{

			// No cars appear during the first 10 units of distance, though the timer keeps
			// running.
			if(distance.distanceTravelled < 10f)
				return;
		  	int enemyIndex = Random.Range (0, enemy.Length);
		    float  RandomX = Random.Range (-5f, 5f);
			// X is picked in [-5, 5] and z comes from ObjectPathCS.zPosition. The car is created
			// at TargetSpawn after TargetSpawn is moved to that point.
			spawnPosition = new Vector3 (RandomX, 1f, ObPathCS.zPosition);  //Random Spawn on X axis
			TargetSpawn.transform.position = new Vector3(RandomX, 2f, ObPathCS.zPosition);
						
			Instantiate(enemy[enemyIndex],TargetSpawn.transform.position, Quaternion.identity);
			carCount++;
			
			
			Debug.Log ("Car Created............................... >>>>>>>>>> : ");
		}
	}
	
}
