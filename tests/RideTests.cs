/*
 * Rides the Bike scene by setting Input's axes, buttons and tilt, then runs frames and reads the
 * wheels, the body, the HUD texts, traffic and the score labels. Traffic tests either wait for
 * spawns or set distanceTravelled to jump to a spawn stage, and Spawn puts a car prefab where a
 * case needs one.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CompleteProject;
using UnityEngine;
using Xunit;

/// <summary>
/// The ride: the bike's controls and gears, tilt steering, traffic, the score and the coins.
/// </summary>
public class RideTests : SceneTest {

	static Transform Bike { get { return GameObject.Find ("Bike").transform; } }

	static GameObject Spawn (int kind, Vector3 position) {
		// Index 0 is used as a forward car and index 1 as an oncoming one.
		return (GameObject)Object.Instantiate (Find<EnemyManager> ("EnemyManager").enemy[kind], position, Quaternion.identity);
	}

	/// <summary>
	/// Runs until the HUD shows the gear, and gives the engine RPM that the shift followed.
	/// </summary>
	static float RpmAtShiftTo (int gear) {
		// At most 1800 frames; NaN makes the caller's InRange fail when the gear never shows.
		for (int frame = 0; frame < 1800; frame++) {
			Scenes.Run (Scenes.FrameTime);
			if (Find<GUIText> ("Gear").text.StartsWith ("Currne Gear: " + gear + ",")) {
				string rpm = Find<GUIText> ("RPM").text;
				// After the 12 characters of "Engine RPM: ", the number runs to the first comma,
				// so "Engine RPM: 1405.5, ..." gives 1405.5.
				return float.Parse (rpm.Substring (12, rpm.IndexOf (',') - 12), CultureInfo.InvariantCulture);
			}
		}
		return float.NaN;
	}

	[Fact]
	public void ThrottleBrakeAndHandBrakeDriveTheWheels () {
		Load ("Bike");
		BikeControll controls = Find<BikeControll> ("Bike");
		Rigidbody body = Find<Rigidbody> ("Bike");
		Input.axes["Vertical"] = 1;
		Scenes.Run (3);
		Assert.True (controls.rearWheel.motorTorque > 0);
		Assert.True (Bike.position.z > 1);
		Assert.Equal (-0.0067982455f * body.velocity.magnitude * 3.6f, body.centerOfMass.z, 4);
		Assert.StartsWith ("Speed: ", Find<GUIText> ("Speed").text);
		Assert.StartsWith ("Currne Gear: 0, Input Force: ", Find<GUIText> ("Gear").text);
		Assert.StartsWith ("Engine RPM: ", Find<GUIText> ("RPM").text);

		Input.axes["Horizontal"] = 1;
		Scenes.Run (1);
		Assert.Equal (18, controls.frontWheel.steerAngle);

		Input.axes["Vertical"] = -1;
		// Braking with Jump held must cut the motor and brake both wheels with 250 within one
		// frame.
		Input.buttons.Add ("Jump");
		Scenes.Run (Scenes.FrameTime);
		Assert.Equal (0, controls.rearWheel.motorTorque);
		Assert.Equal (250, controls.rearWheel.brakeTorque);
		Assert.Equal (250, controls.frontWheel.brakeTorque);
	}

	[Theory]
	[InlineData (RuntimePlatform.WindowsPlayer)]
	[InlineData (RuntimePlatform.Android)]
	public void TheThrottleDrivesOnWindowsAndPhones (RuntimePlatform platform) {
		Application.platform = platform;
		Load ("Bike");
		Input.axes["Vertical"] = 1;
		Scenes.Run (3);
		Assert.True (Bike.position.z > 1);
	}

	[Fact]
	public void GearsShiftUpAt1400AndDownAt800EngineRpm () {
		Load ("Bike");
		Input.axes["Vertical"] = 1;
		// The label is read on the frame after the shift, so the reading may be a little past 1400
		// going up and a little under 800 going down.
		Assert.InRange (RpmAtShiftTo (1), 1400, 1420);
		Input.axes["Vertical"] = -1;
		Assert.InRange (RpmAtShiftTo (0), 780, 800);
	}

	[Fact]
	public void TiltTurnsTheBike () {
		Load ("Bike");
		Input.acceleration = new Vector3 (-5, 0, 0);
		Scenes.Run (10);
		// The heading ends about 10 degrees left, which localEulerAngles gives as 350 since it
		// wraps angles into 0 to 360.
		Assert.InRange (Bike.localEulerAngles.y, 349.9f, 350.1f);
	}

	/// <summary>
	/// Tilts of -0.05 and 0.1 fall in the dead zone; beyond it the sign flips, so -0.2 gives 0.2
	/// and 50 is held at -10.
	/// </summary>
	[Theory]
	[InlineData (-0.05f, 0)]
	[InlineData (0.1f, 0)]
	[InlineData (-0.2f, 0.2f)]
	[InlineData (-50, 10)]
	[InlineData (50, -10)]
	public void TiltHasADeadZoneAndALimit (float tilt, float clamped) {
		Load ("Bike");
		Input.acceleration = new Vector3 (tilt, 0, 0);
		Scenes.Run (Scenes.FrameTime);
		Assert.Equal (clamped, Find<TiltCSharp_back> ("Bike").iPhoneTiltClamped);
	}

	[Fact]
	public void TrafficSpawnsAtTheCameraOnTheRide () {
		Load ("Bike");
		Input.axes["Vertical"] = 1;
		GameObject car = null;
		for (int frame = 0; frame < 1800 && car == null; frame++) {
			Scenes.Run (Scenes.FrameTime);
			car = GameObject.FindGameObjectWithTag ("Car");
		}
		Assert.True (Find<Distance> ("Distance").distanceTravelled >= 10);
		Assert.InRange (car.transform.position.x, -5, 5);
		Assert.Equal (2, car.transform.position.y);
		Assert.Equal (GameObject.Find ("Main Camera").transform.position.z, car.transform.position.z);
	}

	[Fact]
	public void SpawnStagesFollowTheDistanceWithNoCarBeforeTen () {
		Load ("Bike");
		Distance distance = Find<Distance> ("Distance");
		ObjectPathCS path = Find<ObjectPathCS> ("Main Camera");
		HashSet<GameObject> seen = new HashSet<GameObject> ();
		// Keeps every object that has carried the Car tag, so a car that leaves still counts.
		void Ride (float seconds) {
			for (int frame = 0; frame < seconds / Scenes.FrameTime; frame++) {
				Scenes.Run (Scenes.FrameTime);
				seen.UnionWith (Engine.objects.Where (o => o.tag == "Car"));
			}
		}
		Ride (6);
		Assert.Equal (1, path.LapNumber);
		Assert.Empty (seen);
		float[] stages = { 60, 100, 130 };
		float[] intervals = { 4, 3.5f, 3.5f };
		for (int stage = 0; stage < 3; stage++) {
			// Setting the distance puts the spawner in a stage: at 60, 100 and 130 each stage must
			// add no car just before its interval of 4, 3.5 or 3.5 s and exactly one 0.2 s later.
			distance.distanceTravelled = stages[stage];
			Ride (intervals[stage] - 0.1f);
			Assert.Equal (stage + 2, path.LapNumber);
			Assert.Equal (stage, seen.Count);
			Ride (0.2f);
			Assert.Equal (stage + 1, seen.Count);
		}
	}

	[Fact]
	public void ForwardCarDrivesOnAndSteersAwayFromAnObstacle () {
		Load ("Bike");
		GameObject car = Spawn (0, new Vector3 (4.5f, 2, 45));
		Scenes.Run (0.2f);
		Assert.True (car.transform.position.z > 45);
		Assert.InRange (car.transform.eulerAngles.y, 0.5f, 90);
	}

	[Fact]
	public void OncomingCarDrivesOnAndSteersAwayFromAnObstacle () {
		Load ("Bike");
		GameObject car = Spawn (1, new Vector3 (4.3f, 2, 75));
		Scenes.Run (0.2f);
		Assert.True (car.transform.position.z < 75);
		Assert.InRange (car.transform.eulerAngles.y, 270, 359.5f);
	}

	[Fact]
	public void CarsGoBehindThePlayerBelowTheRoadOrWhenAForwardCarHitsThem () {
		Load ("Bike");
		// Two cars behind the player, two below the road and one oncoming at 101.5, just ahead of
		// the forward car at 100; all five must be gone within 0.05 s.
		GameObject[] gone = {
			Spawn (0, new Vector3 (-5, 2, -30)), Spawn (1, new Vector3 (5, 2, -30)),
			Spawn (0, new Vector3 (-5, -2, 300)), Spawn (1, new Vector3 (5, -2, 300)),
			Spawn (1, new Vector3 (0, 2, 101.5f)),
		};
		GameObject forward = Spawn (0, new Vector3 (0, 2, 100));
		Scenes.Run (0.05f);
		Assert.DoesNotContain (gone, Engine.objects.Contains);
		Assert.Contains (forward, Engine.objects);
	}

	[Fact]
	public void CarCountFollowsTheCarsSpawnedAndRemoved () {
		Load ("Bike");
		EnemyManager traffic = Find<EnemyManager> ("EnemyManager");
		Find<Distance> ("Distance").distanceTravelled = 20;
		Scenes.Run (5.1f);
		Assert.Equal (1, traffic.carCount);
		// Dropping the car below the road removes it, and the count follows within one frame.
		GameObject.FindGameObjectWithTag ("Car").transform.position = new Vector3 (0, -2, 0);
		Scenes.Run (Scenes.FrameTime);
		Assert.Equal (0, traffic.carCount);
	}

	[Fact]
	public void NpcWalksToTheTargetThenIdles () {
		Load ("Bike");
		AutoAnimateNPC npc = Find<AutoAnimateNPC> ("NPC");
		Animation animation = Find<Animation> ("NPC");
		Assert.Equal (npc.walkAnimSpeedModifier, animation[npc.walkAnim.name].speed);
		Assert.Equal (npc.idleAnimSpeedModifier, animation[npc.idleAnim.name].speed);
		Scenes.Run (1);
		Assert.Equal (npc.walkAnim.name, animation.playing);
		// The agent lands exactly on its destination once within one step, so exact equality
		// holds.
		Scenes.Run (9);
		Assert.Equal (GameObject.Find ("Target").transform.position, npc.transform.position);
		Assert.Equal (npc.idleAnim.name, animation.playing);
	}

	[Fact]
	public void RideScoresItsDistanceAsTheNewBest () {
		Load ("Bike");
		// With no earlier best saved, score, best label and saved total must all show the same
		// integer distance.
		Input.axes["Vertical"] = 1;
		Scenes.Run (8);
		Input.axes["Vertical"] = -1;
		Scenes.Run (7);
		string score = ((int)Find<Distance> ("Distance").distanceTravelled).ToString ();
		Assert.NotEqual ("0", score);
		Assert.Equal (score, Text ("Score"));
		Assert.Equal (score, Text ("BestScore"));
		Assert.Equal (score, PlayerPrefs.GetInt ("PlayerTotalScore").ToString ());
	}

	[Fact]
	public void BestScoreIsKeptUntilBeaten () {
		// The five-second ride must score below the saved 1000 for the best to stay.
		PlayerPrefs.SetInt ("PlayerTotalScore", 1000);
		Load ("Bike");
		Input.axes["Vertical"] = 1;
		Scenes.Run (5);
		Assert.NotEqual ("0", Text ("Score"));
		Assert.Equal ("1000", Text ("BestScore"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("PlayerTotalScore"));
	}

	[Fact]
	public void GameOverCoinsShowTheSavedCoins () {
		PlayerPrefs.SetInt ("PlayerTotalCoin", 321);
		Load ("Bike");
		Scenes.Run (0.6f);
		Assert.Equal ("321", Text ("Coins"));
	}
}
