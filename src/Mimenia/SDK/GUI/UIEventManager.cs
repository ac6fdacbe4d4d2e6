using System;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// Recipe drags, for whoever places what is dragged.
	/// </summary>
	public static class UIEventManager
	{
		public static Action<int> onReciepeDragStart;
		public static Action onReciepeDragEnd;
		public static Action onAfterReciepeDragEnd;
	}
}
