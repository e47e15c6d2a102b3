using UnityEngine;

/// <summary>
/// Slider used to contorl the global volume of the sound.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Sound Volume")]
[RequireComponent(typeof(UISlider))]
public class UISoundVolume : MonoBehaviour
{
	UISlider mSlider;
	
	void Awake ()
	{
		mSlider = GetComponent<UISlider>();
		// The slider starts at the current global volume.
		mSlider.sliderValue = NGUITools.soundVolume;
		// Sends OnSliderChange to this object.
		mSlider.eventReceiver = gameObject;
	}
	
	void OnSliderChange (float val)
	{
		NGUITools.soundVolume = val;
	}
}
