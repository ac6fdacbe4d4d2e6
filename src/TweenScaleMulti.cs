/*
 * Begin reuses or adds the tween, sets its keys and restarts it. On each update, the factor picks
 * two neighbouring keys, blends them, and scales the base scale by the result.
 */
using UnityEngine;

/// <summary>
/// Scales an object through several keys in turn, each a factor of its base scale.
/// </summary>
public class TweenScaleMulti : UITweener
{
	public Vector3			baseScale			= Vector3.one;
	public Vector3[]		keys				= new Vector3[0];

	public static TweenScaleMulti Begin(GameObject _object, float _duration, Vector3 _baseScale, params Vector3[] _keys)
	{
		TweenScaleMulti tween	= _object.GetComponent<TweenScaleMulti>() ?? _object.AddComponent<TweenScaleMulti>();
		tween.duration		= _duration;
		tween.baseScale		= _baseScale;
		tween.keys			= _keys;
		tween.PlayForward();
		tween.ResetToBeginning();
		return tween;
	}

	protected override void OnUpdate(float _factor)
	{
		// Keys must not be empty; a single key, or a factor of 1, takes the last key.
		Vector3 key			= keys[keys.Length - 1];
		if (keys.Length > 1 && _factor < 1.0f)
		{
			// The keys split the factor evenly: with three keys, a factor of 0.75 gives position
			// 1.5, halfway from key 1 to key 2. Because a factor below 1 is required, index + 1
			// stays in range.
			float position	= _factor * (keys.Length - 1);
			int index		= (int)position;
			key				= Vector3.Lerp(keys[index], keys[index + 1], position - index);
		}
		transform.localScale	= Vector3.Scale(baseScale, key);
	}
}
