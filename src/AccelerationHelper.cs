using UnityEngine;

/// <summary>
/// Holds the device's acceleration as read at the last OnUpdate.
/// </summary>
public static class AccelerationHelper {

	public static Vector3 Acceleration;

	public static void OnUpdate () {
		Acceleration = Input.acceleration;
	}
}
