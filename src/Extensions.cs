using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Extensions
{
	/// <summary>
	/// Invokes the action when it is not null.
	/// </summary>
	public static void Execute(this Action _action)
	{
		if (_action != null)
			_action();
	}

	public static void Execute<T>(this Action<T> _action, T _arg)
	{
		if (_action != null)
			_action(_arg);
	}

	public static void Execute<T1, T2>(this Action<T1, T2> _action, T1 _arg1, T2 _arg2)
	{
		if (_action != null)
			_action(_arg1, _arg2);
	}

	/// <summary>
	/// x and z each times a random factor between _min and _max.
	/// </summary>
	public static Vector3 RandomXZ(this Vector3 _vector, float _min, float _max)
	{
		return new Vector3(_vector.x * UnityEngine.Random.Range(_min, _max), _vector.y, _vector.z * UnityEngine.Random.Range(_min, _max));
	}

	public static T GetRandom<T>(this IList<T> _list)
	{
		return _list[UnityEngine.Random.Range(0, _list.Count)];
	}

	/// <summary>
	/// Starts the routine only while the object is active, so an inactive widget does not fail.
	/// </summary>
	public static Coroutine StartCoroutineSafe(this MonoBehaviour _behaviour, IEnumerator _routine)
	{
		return _behaviour.gameObject.activeInHierarchy ? _behaviour.StartCoroutine(_routine) : null;
	}
}
