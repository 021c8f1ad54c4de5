using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Simple helper class that updates the UI label to reflect the current value of the associated slider.
/// </summary>
[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour {

	
	/// <summary>
	/// Meant as a slider's value-changed target; the Text is looked up on every call.
	/// </summary>
	public void UpdateLabel(float value)
	{
		Text label = GetComponent<Text>();
		
		if(label != null) {
			// A 0..1 value becomes a whole percent, e.g. 0.456 -> "46%".
			label.text = Mathf.RoundToInt(value*100).ToString() + "%";
		}
	}
}
