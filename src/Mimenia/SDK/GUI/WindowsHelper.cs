/*
 * Lets WindowBase and GUIManager read a window's flags by name: Open checks NoCloseAllOnOpen and
 * ManuallyCloseOnly, ShowBackground tries TransparentBackground before HideDarkBackground, and
 * forced-or-not closing depends on ManuallyCloseOnly.
 */
using UnityEngine;
using Mimenia.SDK.GUI;

namespace Mimenia.SDK.GUI {
	/// <summary>
	/// Each method is true when its flag's bit is set in the combined settings value, whatever
	/// other flags are set.
	/// </summary>
	public static class WindowsHelper{

		public static bool IsManualCloseOnly (this WindowBase.WindowSettings _settings)
		{
			// For settings 5 (ManuallyCloseOnly plus HideDarkBackground), 5 masked with 1 gives 1,
			// so this is true, while the mask with 2 in IsNoCloseAllOnOpen gives 0.
			return (_settings & WindowBase.WindowSettings.ManuallyCloseOnly) > 0;
		}

		public static bool IsNoCloseAllOnOpen(this WindowBase.WindowSettings _settings)
		{
			return (_settings & WindowBase.WindowSettings.NoCloseAllOnOpen) > 0;
		}

		public static bool IsHideDarkBack (this WindowBase.WindowSettings _settings)
		{
			return (_settings & WindowBase.WindowSettings.HideDarkBackground) > 0;
		}

		public static bool IsTransparentBack (this WindowBase.WindowSettings _settings)
		{
			return (_settings & WindowBase.WindowSettings.TransparentBackground) > 0;
		}

		public static bool IsVignetteBack (this WindowBase.WindowSettings _settings)
		{
			return (_settings & WindowBase.WindowSettings.BackVignette) > 0;
		}

		public static bool IsHideMainUI (this WindowBase.WindowSettings _settings)
		{
			return (_settings & WindowBase.WindowSettings.HideMainUI) > 0;
		}

	}
}
