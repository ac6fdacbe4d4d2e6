// Replacement for the NGUI tweens that the game uses, written from its calls: a tween animates in Update
// while enabled and turns itself off at its end, then runs its finish handlers once.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseInOut }

	public Method method = Method.Linear;
	public float duration = 1.0f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	bool forward = true;

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	/// <summary>
	/// Carries on from where the tween stands; callers rewind with ResetToBeginning.
	/// </summary>
	void Play(bool _forward)
	{
		forward = _forward;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = forward ? 0 : 1;
		Sample();
	}

	void Update()
	{
		factor += (forward ? 1 : -1) * (duration > 0 ? Time.deltaTime / duration : 1);
		factor = Mathf.Clamp01(factor);
		Sample();
		if (forward ? factor < 1 : factor > 0)
			return;
		enabled = false;
		var _handlers = onFinished;
		onFinished = new List<EventDelegate>();
		if (_handlers != null)
			foreach (var _handler in _handlers)
				_handler.Execute();
	}

	void Sample()
	{
		OnUpdate(method == Method.EaseInOut ? (1 - Mathf.Cos(factor * Mathf.PI)) / 2 : factor);
	}

	protected abstract void OnUpdate(float _factor);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float _factor)
	{
		transform.localScale = Vector3.Lerp(from, to, _factor);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1;
	public float to = 1;
	/// <summary>
	/// The alpha now, between from and to.
	/// </summary>
	public float value = 1;

	protected override void OnUpdate(float _factor)
	{
		value = Mathf.Lerp(from, to, _factor);
	}
}

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback _callback) { callback = _callback; }

	public void Execute() { callback(); }
}
