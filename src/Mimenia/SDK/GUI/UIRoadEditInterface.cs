using UnityEngine;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// The road editor: while it is enabled, a click on the backdrop is a click on the map, for it.
	/// </summary>
	public class UIRoadEditInterface : MonoBehaviour
	{
		public static UIRoadEditInterface Instance { get; private set; }

		public Vector2 LastMapClick;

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

		private void OnMapClick(Vector2 _worldPoint)
		{
			LastMapClick = _worldPoint;
		}
	}
}
