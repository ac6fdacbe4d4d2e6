// Stand-in for the Unity engine: scripts and their coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> routines = new List<Coroutine>();

		/// <summary>
		/// Runs the routine to its first yield at once; on an inactive object it starts nothing.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator _routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var _coroutine = new Coroutine(_routine);
			routines.Add(_coroutine);
			_coroutine.MoveNext();
			return _coroutine;
		}

		public void StopCoroutine(Coroutine _routine)
		{
			if (_routine == null)
				return;
			_routine.done = true;
			routines.Remove(_routine);
		}

		public void StopAllCoroutines()
		{
			foreach (var _routine in routines)
				_routine.done = true;
			routines.Clear();
		}

		internal void StepCoroutines()
		{
			foreach (var _routine in routines.ToArray())
				if (!_routine.done && _routine.Ready())
					_routine.MoveNext();
			routines.RemoveAll(_routine => _routine.done);
		}

		internal override void Refresh(bool _active)
		{
			base.Refresh(_active);
			if (!_active)
				StopAllCoroutines();
		}
	}

	public sealed class Coroutine
	{
		readonly IEnumerator routine;
		internal bool done;
		object wait;
		double until;
		int frame;

		internal Coroutine(IEnumerator _routine)
		{
			routine = _routine;
		}

		internal void MoveNext()
		{
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			wait = routine.Current;
			frame = Engine.frame;
			if (wait is WaitForSeconds)
				until = Engine.now + ((WaitForSeconds)wait).seconds - 0.0001;
		}

		internal bool Ready()
		{
			if (wait is Coroutine)
				return ((Coroutine)wait).done;
			if (wait is WaitForSeconds)
				return Engine.now >= until;
			return Engine.frame > frame;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float _seconds) { seconds = _seconds; }
	}

	/// <summary>
	/// In this stub, code that yields this resumes on a later frame, just as with null; Unity
	/// resumes it at the end of the same frame.
	/// </summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
