/*
 * Small helpers on lists, bounds, vectors, animators and behaviours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Tools.Extensions
{
	public static class SDKExtensions
	{
		/// <summary>
		/// The first element, or the default when the list is empty.
		/// </summary>
		public static T First<T>(this List<T> _list)
		{
			return _list.Count > 0 ? _list[0] : default(T);
		}

		public static Vector3 GetRandomPoint(this Bounds _bounds)
		{
			// Each axis gets an offset of up to half the size either way, so the point lies inside
			// the box; e.g. a center of 0 and a size of 4 give x from -2 to 2.
			return _bounds.center + Vector3.Scale(_bounds.size, new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-0.5f, 0.5f)));
		}

		/// <summary>
		/// Keeps x and z, dropping the height.
		/// </summary>
		public static Vector2 xz(this Vector3 _vector)
		{
			return new Vector2(_vector.x, _vector.z);
		}

		/// <summary>
		/// Plays the state now.
		/// </summary>
		public static void SwitchToState(this Animator _animator, string _state)
		{
			_animator.Play(Animator.StringToHash(_state));
		}

		/// <summary>
		/// Returns the coroutine so the caller can stop it before the action runs; the action runs
		/// once, after the given seconds.
		/// </summary>
		public static Coroutine CallTimeout(this MonoBehaviour _behaviour, Action _call, float _seconds)
		{
			return _behaviour.StartCoroutineSafe(Timeout(_call, _seconds));
		}

		private static IEnumerator Timeout(Action _call, float _seconds)
		{
			yield return new WaitForSeconds(_seconds);
			_call();
		}
	}
}
