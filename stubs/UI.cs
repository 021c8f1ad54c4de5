// Stand-in for the Unity engine's UI components (UnityEngine.UI): what a label shows, and the slider
// and image types that the scripts hold.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Slider : Component { }

	public class Image : Component { }
}
