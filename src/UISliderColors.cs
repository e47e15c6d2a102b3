using UnityEngine;

/// <summary>
/// This simple script changes the color of the sprite, based on the slider's current value.
/// </summary>

[AddComponentMenu("NGUI/Examples/Slider Colors")]
[ExecuteInEditMode]
[RequireComponent(typeof(UISlider))]
public class UISliderColors : MonoBehaviour
{
	public UISprite sprite;
	public Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };

	UISlider mSlider;

	void Start () { mSlider = GetComponent<UISlider>(); Update(); }
    
	void Update ()
	{
		if (sprite == null || colors.Length == 0) return;
		float val = mSlider.sliderValue;
		// Spreads the value over the gaps between colors: three colors and 0.75 give 1.5, halfway
		// from yellow to green.
		val *= (colors.Length - 1);
		int start = Mathf.FloorToInt(val);

		Color newColor = colors[0];
		
		if (start >= 0)
		{
			if (start + 1 < colors.Length)
			{
				float fd = val - start;
				newColor = Color.Lerp(colors[start], colors[start + 1], fd);
			}
			else if (start < colors.Length)
			{
			    newColor = colors[start];
			}
			else
			{
				newColor = colors[colors.Length - 1];
			}
		}
		// The sprite keeps its own alpha.
		newColor.a = sprite.color.a;
		sprite.color = newColor;
	}
}
