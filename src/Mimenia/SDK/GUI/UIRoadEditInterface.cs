using UnityEngine;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// The road editor: while it is enabled, a click on the backdrop is a click on the map, for it.
	/// </summary>
	public class UIRoadEditInterface : MonoBehaviour
	{
		public static UIRoadEditInterface Instance { get; private set; }

		void Awake()
		{
			Instance = this;
		}

		void OnEnable()
		{
			WindowBackground.Instance.MapClick += OnMapClick;
		}

		void OnDisable()
		{
			WindowBackground.Instance.MapClick -= OnMapClick;
		}

		/// <summary>
		/// The road editing itself is not part of these scripts.
		/// </summary>
		private void OnMapClick(Vector2 _worldPoint)
		{
		}
	}
}
