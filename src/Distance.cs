using UnityEngine;

/// <summary>
/// Adds up how far the Player-tagged object moves, frame by frame.
/// </summary>
public class Distance : MonoBehaviour {

	public float distanceTravelled;
	private Transform player;
	private Vector3 lastPosition;

	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		lastPosition = player.position;
	}

	void Update () {
		distanceTravelled += Vector3.Distance(player.position, lastPosition);
		lastPosition = player.position;
	}
}
