/*
 * Drives the bike selection scene by clicking UIScript's buttons, then checks where the bikes sit,
 * which named objects exist and what PlayerPrefs holds. The coin tests save PlayerTotalCoin before
 * Load because each test starts with an empty preferences file.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The bike selection screen: sliding through the bikes, buying and choosing one.
/// </summary>
public class BikeSelectionTests : SceneTest {

	static Vector3 At (string objectName) { return GameObject.Find (objectName).transform.position; }

	/// <summary>
	/// Half a second lets the slide reach its slots, since positions are then compared for
	/// equality.
	/// </summary>
	static void Next () {
		Click ("UIScript", "NextBike");
		Scenes.Run (0.5f);
	}

	[Fact]
	public void NextBikeSlidesTheBikesAndShowsTheirState () {
		Load ("BikeSelection");
		Scenes.Run (0.3f);
		Assert.False (Shows ("Previous"));
		Assert.True (Shows ("Select"));
		Assert.False (Shows ("Unlock"));

		Next ();
		// One Next shifts every bike one slot left: Bike1 goes to slot 0 and Bike2 to slot 1.
		Assert.Equal (At ("BikeSlot0"), At ("Bike1"));
		Assert.Equal (At ("BikeSlot1"), At ("Bike2"));
		Assert.True (Shows ("Lock2") && Shows ("Bike2Price") && Shows ("Unlock") && Shows ("Previous"));
		Assert.False (Shows ("Select"));

		Next ();
		Assert.Equal (At ("BikeSlot1"), At ("Bike3"));
		Assert.True (Shows ("Bike3Price"));
		// With the third bike shown there is no Next, and bike 2's price is hidden again.
		Assert.False (Shows ("Bike2Price") || Shows ("Next"));

		Click ("UIScript", "PrevBike");
		Scenes.Run (0.5f);
		Assert.Equal (At ("BikeSlot2"), At ("Bike3"));
		Assert.Equal (At ("BikeSlot1"), At ("Bike2"));
		Assert.True (Shows ("Next"));
	}

	[Fact]
	public void BuyingABikeSpendsItsPriceAndUnlocksIt () {
		// 6000 coins falling to 1000 means bike 2 costs 5000.
		PlayerPrefs.SetInt ("PlayerTotalCoin", 6000);
		Load ("BikeSelection");
		Next ();
		Click ("UIScript", "buyBike");
		Assert.Equal (1000, PlayerPrefs.GetInt ("PlayerTotalCoin"));
		Assert.Equal ("False", PlayerPrefs.GetString ("Bike2Locked"));
		Assert.False (Shows ("Lock2"));
		Scenes.Run (0.3f);
		Assert.True (Shows ("Select"));
		Assert.False (Shows ("Unlock") || Shows ("CoinInSufficient"));
	}

	/// <summary>
	/// The first case is one coin short of that 5000; shifts + 1 names the bike tried, so 2 shifts
	/// checks Bike3Locked and Lock3.
	/// </summary>
	[Theory]
	[InlineData (1, 4999)]
	[InlineData (2, 7499)]
	public void TooFewCoinsShowTheMessageAndKeepTheLock (int shifts, int coins) {
		PlayerPrefs.SetInt ("PlayerTotalCoin", coins);
		Load ("BikeSelection");
		for (int i = 0; i < shifts; i++) {
			Next ();
		}
		Click ("UIScript", "buyBike");
		Assert.True (Shows ("CoinInSufficient"));
		Assert.Equal (coins, PlayerPrefs.GetInt ("PlayerTotalCoin"));
		Assert.Equal ("True", PlayerPrefs.GetString ("Bike" + (shifts + 1) + "Locked"));
		Assert.True (Shows ("Lock" + (shifts + 1)));
	}

	[Fact]
	public void BackFromLockedBikeThreeToUnlockedBikeTwoHidesThePrice () {
		// Bike 2 is unlocked beforehand, so it shows no price of its own.
		PlayerPrefs.SetString ("Bike2Locked", "False");
		Load ("BikeSelection");
		Next ();
		Next ();
		Assert.True (Shows ("Bike3Price"));
		Click ("UIScript", "PrevBike");
		Scenes.Run (0.5f);
		Assert.False (Shows ("Bike3Price"));
	}

	[Fact]
	public void SelectBikeSavesTheShownBike () {
		Load ("BikeSelection");
		Next ();
		Click ("UIScript", "selectBike");
		Assert.Equal (1, PlayerPrefs.GetInt ("Player"));
	}

	[Theory]
	[InlineData ("PlayGame", "Bike")]
	[InlineData ("MainMenu", "MainMenu")]
	[InlineData ("SelectBike", "BikeSelection")]
	public void SelectionButtonsLoadTheirScenes (string button, string scene) {
		Load ("BikeSelection");
		// With the current scene cleared, the check can only pass if this click loads one, read
		// after one frame.
		Scenes.current = null;
		Click ("UIScript", button);
		Scenes.Run (Scenes.FrameTime);
		Assert.Equal (scene, Scenes.current);
	}
}
