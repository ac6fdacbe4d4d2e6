/*
 * Checks that the value slider animates its label and bar toward a new value over time, and that
 * it shows a percentage or, with no maximum, the bare value and a full bar.
 */
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class UIValueSliderTests : SceneTest
{
	[Fact]
	public void ValueAnimatesTextAndBarToTheNewValue()
	{
		var slider = New<UIValueSlider>("Slider");
		var text = slider.GetComponentInChildren<Text>();
		var bar = slider.GetComponentInChildren<MainSlider>();
		// Starting at 0 of 200 with no animation means the 50 assigned next has to animate.
		slider.SetWithoutAnimation(0, 200);
		slider.Value = 50;
		Wait(0.1f);
		// After 0.1 seconds the label is still partway there.
		Assert.NotEqual("50/200", text.text);
		Wait(1);
		Assert.Equal("50/200", text.text);
		// 50 of 200 gives a bar fill of 0.25.
		Assert.Equal(0.25f, bar.value);
		Assert.Equal(50, slider.Value);
	}

	[Fact]
	public void PercentageModeAndMissingMaximum()
	{
		var slider = New<UIValueSlider>("Slider");
		var text = slider.GetComponentInChildren<Text>();
		var bar = slider.GetComponentInChildren<MainSlider>();
		slider.showAsPercentage = true;
		slider.SetWithoutAnimation(50, 200);
		Assert.Equal("25%", text.text);
		// A maximum of 0 overrides percentage mode: the label shows "30" instead of "25%", and the
		// bar is full.
		slider.SetWithoutAnimation(30, 0);
		Assert.Equal("30", text.text);
		Assert.Equal(1.0f, bar.value);
	}
}
