using UnityEngine;
using Xunit;

/// <summary>
/// The iTween samples: a cube moving back and forth, one turning, and the page link.
/// </summary>
public class SamplesTests : SceneTest {

	[Fact]
	public void SamplesMoveTurnAndOpenTheirPage () {
		Load ("Samples");
		Transform moving = GameObject.Find ("MoveSample").transform;
		Scenes.Run (1.1f);
		Assert.InRange (moving.position.x, 1.95f, 2);
		Assert.True (GameObject.Find ("RotateSample").transform.forward.y < -0.9f);
		Scenes.Run (1);
		Assert.InRange (moving.position.x, 0, 0.05f);

		GUILayout.pressed = "http://itween.pixelplacement.com";
		Scenes.Run (Scenes.FrameTime);
		Assert.Equal ("http://itween.pixelplacement.com", Assert.Single (Engine.openedURLs));
	}
}
