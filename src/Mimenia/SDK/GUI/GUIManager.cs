using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// The GUI root: the scene's windows are its children.
	/// </summary>
	public class GUIManager : MonoBehaviour
	{
		public static GUIManager Instance { get; private set; }

		private List<Action> queue = new List<Action>();

		void Awake()
		{
			Instance = this;
		}

		/// <summary>
		/// The scene's window of that type, open or not; a bare one when the scene has none.
		/// </summary>
		public T GetWindow<T>() where T : WindowBase
		{
			var windows = GetComponentsInChildren<T>(true);
			if (windows.Length > 0)
				return windows[0];
			var window = new GameObject(typeof(T).Name);
			window.SetActive(false);
			window.transform.SetParent(transform, false);
			return window.AddComponent<T>();
		}

		public T OpenWindow<T>() where T : WindowBase
		{
			T window = GetWindow<T>();
			window.Open();
			return window;
		}

		/// <summary>
		/// Runs the call now when no window is open, else when the last one closes.
		/// </summary>
		public void CallInQueue(Action _call)
		{
			if (AnyWindowsOpened(true, true))
				queue.Add(_call);
			else
				_call();
		}

		public bool AnyWindowsOpened(bool _withManualCloseOnly, bool _withoutBackground)
		{
			foreach (var window in GetComponentsInChildren<WindowBase>())
				if ((_withManualCloseOnly || !window.settings.IsManualCloseOnly()) && (_withoutBackground || !window.settings.IsHideDarkBack()))
					return true;
			return false;
		}

		/// <summary>
		/// ManuallyCloseOnly windows close only when forced.
		/// </summary>
		public void CloseAllWindows(bool _force)
		{
			foreach (var window in GetComponentsInChildren<WindowBase>())
				if (_force || !window.settings.IsManualCloseOnly())
					window.Close();
		}

		/// <summary>
		/// While windows stay open, the backdrop goes back behind the topmost; when the last has closed, the
		/// backdrop closes and the queued calls run.
		/// </summary>
		public void OnWindowClosed()
		{
			var open = GetComponentsInChildren<WindowBase>();
			if (open.Length > 0)
			{
				open[open.Length - 1].transform.SetAsLastSibling();
				open[open.Length - 1].ShowBackground();
				return;
			}
			WindowBackground.Close();
			var calls = queue;
			queue = new List<Action>();
			foreach (var call in calls)
				call();
		}
	}
}
