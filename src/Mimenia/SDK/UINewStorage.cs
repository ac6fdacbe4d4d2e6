using Mimenia.SDK.GUI;

namespace Mimenia.SDK
{
	/// <summary>
	/// The storage, opened to pick the goods for a slot.
	/// </summary>
	public class UINewStorage : WindowBase
	{
		public int Slot;

		public static void Show(int _slot)
		{
			var window = GUIManager.Instance.GetWindow<UINewStorage>();
			window.Slot = _slot;
			window.Open();
		}
	}
}
