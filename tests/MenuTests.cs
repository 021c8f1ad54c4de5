/*
 * Loads the menu scenes and clicks their buttons, then runs frames to check scene loads, opened
 * links, the pooled moving pictures, sound, labels and the camera's turn. Sound tests save isMusic
 * before Load because each test starts with an empty preferences file.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu and the screens it leads to: scene buttons, store links, the moving pictures,
/// sound, the coin and slider labels and the camera swivel.
/// </summary>
public class MenuTests : SceneTest {

	[Theory]
	[InlineData ("PlayGame", "Bike")]
	[InlineData ("SelectBike", "BikeSelection")]
	[InlineData ("MainMenu", "MainMenu")]
	[InlineData ("LevelSelection", "LevelSelection")]
	[InlineData ("Credits", "credits")]
	[InlineData ("Helps", "Help")]
	public void MenuButtonLoadsItsSceneWithTheClickSound (string button, string scene) {
		// With music on, the click sound plays and its clip can be checked before the scene
		// changes.
		PlayerPrefs.SetString ("isMusic", "True");
		Load ("MainMenu");
		Scenes.current = null;
		Click ("UIManager", button);
		AudioSource click = Find<AudioSource> ("UIManager");
		Assert.True (click.isPlaying);
		Assert.Equal ("click", click.clip.name);
		Scenes.Run (Scenes.FrameTime);
		Assert.Equal (scene, Scenes.current);
	}

	[Fact]
	public void StoreLinksGoToTheHost () {
		Load ("MainMenu");
		Click ("UIManager", "MoreGames");
		Click ("UIManager", "RateIT");
		// Assert.Collection also checks order: MoreGames opens a store search first, then RateIT
		// an app details page.
		Assert.Collection (Engine.openedURLs,
			url => Assert.StartsWith ("https://play.google.com/store/search?", url),
			url => Assert.StartsWith ("https://play.google.com/store/apps/details?", url));
	}

	[Fact]
	public void PictureMovesThroughTheThreeSlotsThenLeaves () {
		Load ("MainMenu");
		UIManager menu = Find<UIManager> ("UIManager");
		Assert.Equal (3, menu.Images_deactivated_holder.Count);
		GameObject picture = menu.Images_activated_holder0[0];
		List<int> slots = new List<int> ();
		// Runs at most 180 frames, stopping once the picture hides, and notes each slot it sits on
		// within 0.01, skipping repeats, so a path seen as 0, 0, 1, 2, 2 becomes 0, 1, 2.
		for (int frame = 0; frame < 180 && picture.activeSelf; frame++) {
			int slot = menu.Images_Position.FindIndex (s => Vector3.Distance (s.transform.position, picture.transform.position) < 0.01f);
			if (slot >= 0 && (slots.Count == 0 || slots.Last () != slot)) {
				slots.Add (slot);
			}
			Scenes.Run (Scenes.FrameTime);
		}
		Assert.Equal (new[] { 0, 1, 2 }, slots);
		Assert.False (picture.activeSelf);
	}

	[Fact]
	public void PictureAtSlotTwoIsSwappedForTheOldestInThePool () {
		Load ("MainMenu");
		UIManager menu = Find<UIManager> ("UIManager");
		GameObject shown = menu.Images_activated_holder2[0];
		GameObject oldest = menu.Images_deactivated_holder[0];
		Assert.False (oldest.activeSelf);
		// After 0.2 s the pool's first, oldest picture takes slot 2, and the one shown there goes
		// hidden to the pool's end, leaving the pool at three.
		Scenes.Run (0.2f);
		Assert.Same (oldest, menu.Images_activated_holder2[0]);
		Assert.True (oldest.activeSelf);
		Assert.Equal (menu.Images_Position[2].transform.position, oldest.transform.position);
		Assert.False (shown.activeSelf);
		Assert.Same (shown, menu.Images_deactivated_holder.Last ());
		Assert.Equal (3, menu.Images_deactivated_holder.Count);
	}

	[Fact]
	public void BackButtonReturnsToTheMenu () {
		Load ("credits");
		Click ("UIManager1", "MainMenu");
		Scenes.Run (Scenes.FrameTime);
		Assert.Equal ("MainMenu", Scenes.current);
	}

	[Fact]
	public void CoinLabelShowsTheSavedCoins () {
		PlayerPrefs.SetInt ("PlayerTotalCoin", 1234);
		Load ("MainMenu");
		Scenes.Run (0.2f);
		Assert.Equal ("1234", Text ("Coins"));
	}

	[Fact]
	public void SoundToggleTurnsTheMusicOn () {
		Load ("MainMenu");
		// With no isMusic saved, the sound starts off.
		Assert.False (Shows ("SoundOn"));
		Assert.False (Find<AudioSource> ("MusicManager").isPlaying);
		Click ("SoundUI", "SoundOff");
		Assert.Equal ("True", PlayerPrefs.GetString ("isMusic"));
		Assert.True (Shows ("SoundOn"));
		Assert.False (Shows ("SoundOff"));
		Assert.True (Find<AudioSource> ("MusicManager").isPlaying);
	}

	[Fact]
	public void SoundOffStopsTheMusicAndPausesTheClicks () {
		PlayerPrefs.SetString ("isMusic", "True");
		Load ("MainMenu");
		Assert.True (Shows ("SoundOn"));
		Assert.False (Shows ("SoundOff"));
		AudioSource music = Find<AudioSource> ("MusicManager");
		Assert.True (music.isPlaying);
		Assert.True (music.loop);
		// The switch's own click still follows the setting it changes.
		Click ("SoundUI", "SoundOn");
		Assert.True (Find<AudioSource> ("SoundUI").isPlaying);
		Assert.Equal ("False", PlayerPrefs.GetString ("isMusic"));
		Assert.True (Shows ("SoundOff"));
		// Once sound is off, a menu button's click stays silent.
		Assert.False (music.isPlaying);
		Click ("UIManager", "MoreGames");
		Assert.False (Find<AudioSource> ("UIManager").isPlaying);
	}

	[Fact]
	public void SliderLabelShowsAPercent () {
		Load ("MainMenu");
		// 0.456 is 45.6 percent, shown rounded to "46%".
		Click ("SliderLabel", "UpdateLabel", 0.456f);
		Assert.Equal ("46%", Text ("SliderLabel"));
	}

	[Fact]
	public void CameraSwivelsTowardTheMouse () {
		Load ("MainMenu");
		// The mouse at the right edge and mid height should turn the camera about y only, to about
		// 5 degrees, with no pitch.
		Input.mousePosition = new Vector3 (Screen.width, Screen.height / 2, 0);
		Scenes.Run (2);
		Vector3 turn = GameObject.Find ("Main Camera").transform.localEulerAngles;
		Assert.InRange (turn.y, 4.9f, 5.01f);
		Assert.InRange (turn.x, -0.01f, 0.01f);
	}
}
