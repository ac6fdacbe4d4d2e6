using UnityEngine;

namespace Mimenia.SDK
{
	/// <summary>
	/// The map's camera: it moves to an object, or follows one.
	/// </summary>
	public class GameCamera : MonoBehaviour
	{
		public static GameCamera instance;

		private Transform followed;

		void Awake()
		{
			instance = this;
		}

		public void ShowObject(Transform _target)
		{
			followed = null;
			transform.position = _target.position;
		}

		public void Follow(Transform _target)
		{
			followed = _target;
		}

		void Update()
		{
			if (followed != null)
				transform.position = followed.position;
		}
	}
}
