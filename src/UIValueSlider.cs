/*
 * Animates an integer counter toward a target, updating a slider fill and a text label on each
 * step. Assigning Value stops any running animation and starts a coroutine from the current,
 * possibly mid-animation, count. SetWithoutAnimation is the only place maxValue changes, so call
 * it before animating when the maximum matters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIValueSlider : MonoBehaviour
{
	private const float UPDATE_DELTA_TIME = 0.015f;

	[SerializeField] protected Text countText;	
	[SerializeField] private MainSlider slider;
	[SerializeField] private float timeout;
	[SerializeField] private float durationAddMultiplier;

	protected int newval;
	protected int cCount;
	protected int maxValue;

	public bool showAsPercentage = false;

	protected virtual void AnimationFinish ()
	{
		// This virtual end-of-animation hook stops every coroutine on this behaviour.
		this.StopAllCoroutines ();
	}

	public virtual int Value
	{
		get {
			return this.cCount;
		}

		set {
			newval = value;

			// Stopping first keeps two coroutines from writing cCount at once.
			this.StopAllCoroutines ();

			this.StartCoroutineSafe (UpdateAnimation ());
		}
	}

	public void SetWithoutAnimation (int newCount, int maxValue) {
		this.maxValue = maxValue;
		this.cCount = newCount;

		this.SetValue (newCount);
	}

	private float AnimationDurationByCount (int countToUpdate) {
		// The duration depends on the size of the jump: a change of 500 takes 0.15 s, 5000 takes
		// 0.25 s, and anything from 10000 up takes 0.5 s.
		if (countToUpdate < 1000) {
			return 0.15f;
		} else if (countToUpdate < 10000) {
			return 0.25f;
		}
		return 0.5f;
	}

	private IEnumerator UpdateAnimation () {
		float progress = 0.0f;
		float startValue = this.cCount;
		float endValue = newval;
		// For example, a change of 2000 with a multiplier of 1 gives 0.25 × 2 = 0.5 s.
		float duration = AnimationDurationByCount (Mathf.Abs (cCount - newval)) * (1.0f + durationAddMultiplier);
		
		yield return new WaitForEndOfFrame ();
		if (timeout > 0.0f) {
			yield return new WaitForSeconds (timeout);
		}

		while (progress <= 1.0f) {
			// Lerp clamps progress above 1, so the final step lands exactly on endValue.
			progress += UPDATE_DELTA_TIME / duration;
			this.cCount = (int)Mathf.Lerp (startValue, endValue, progress);
			// The int cast truncates, and negative results are clamped to 0.
			this.cCount = this.cCount < 0 ? 0 : this.cCount;

			this.SetValue (cCount);

			yield return new WaitForSeconds (UPDATE_DELTA_TIME);
		}

		this.AnimationFinish ();
	}

	private void SetValue (int _value)
	{
		if (this.maxValue >0) {
			// For example, 30 of 120 gives a fill of 0.25, shown as "25%" or "30/120".
			float filledFactor = Mathf.Clamp01 ((float)_value / maxValue);
			this.slider.value = filledFactor;
			if (this.showAsPercentage)
			{
				this.countText.text = (filledFactor * 100.0f).ToString ("##0") + "%";
			}  else {
				this.countText.text = _value + "/" + maxValue;
			}
		} else {
			// With no maximum, the slider is shown full next to the raw number.
			this.slider.value = 1.0f;
			this.countText.text = _value.ToString ();
		}
	}
}
