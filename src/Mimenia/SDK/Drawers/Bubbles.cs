using UnityEngine;

namespace Mimenia.SDK.Drawers
{
	/// <summary>
	/// A bubble shown over an object of the map.
	/// </summary>
	public class Bubbles : MonoBehaviour
	{
		public static void HideAll(Transform _target, bool _animated)
		{
			foreach (var bubble in _target.GetComponentsInChildren<Bubbles>())
				bubble.gameObject.SetActive(false);
		}
	}
}
