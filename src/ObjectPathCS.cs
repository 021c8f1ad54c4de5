using UnityEngine;

/// <summary>
/// Sits on the camera: the lap that EnemyManager has reached and the camera's z, where cars spawn.
/// </summary>
public class ObjectPathCS : MonoBehaviour {

	public int LapNumber;

	public float zPosition {
		get { return transform.position.z; }
	}
}
