using System;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// A window under the GUIManager: open while its object is active.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public class WindowBase : MonoBehaviour
	{
		[Flags]
		public enum WindowSettings
		{
			ManuallyCloseOnly = 1,
			NoCloseAllOnOpen = 2,
			HideDarkBackground = 4,
			TransparentBackground = 8,
			BackVignette = 16,
			HideMainUI = 32
		}

		public WindowSettings settings;

		public bool IsOpen
		{
			get { return gameObject.activeSelf; }
		}

		/// <summary>
		/// Shows the window, closes the others unless NoCloseAllOnOpen, and puts the backdrop behind it.
		/// </summary>
		public void Open()
		{
			bool wasOpen = IsOpen;
			gameObject.SetActive(true);
			transform.SetAsLastSibling();
			if (!wasOpen && !settings.IsNoCloseAllOnOpen())
				foreach (var window in GUIManager.Instance.GetComponentsInChildren<WindowBase>())
					if (window != this && !window.settings.IsManualCloseOnly())
						window.Close();
			ShowBackground();
			OnOpen();
		}

		/// <summary>
		/// Puts the backdrop behind the window, as its settings say.
		/// </summary>
		public void ShowBackground()
		{
			if (settings.IsTransparentBack())
				WindowBackground.ShowTransparent(this);
			else if (!settings.IsHideDarkBack())
				WindowBackground.Show(true, this);
		}

		public void Close()
		{
			if (!IsOpen)
				return;
			gameObject.SetActive(false);
			OnClose();
			GUIManager.Instance.OnWindowClosed();
		}

		public virtual void OnOpen()
		{
		}

		public virtual void OnClose()
		{
		}
	}
}
