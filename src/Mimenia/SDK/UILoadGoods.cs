/*
 * Show sets the window's item, slot and festival flag before opening it, so they are in place when
 * it opens.
 */
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;

namespace Mimenia.SDK
{
	/// <summary>
	/// Loads goods into a slot.
	/// </summary>
	public class UILoadGoods : WindowBase
	{
		public Item Item;
		public int Slot;
		public bool Festival;

		public static void Show(Item _item, int _slot, bool _festival)
		{
			var window = GUIManager.Instance.GetWindow<UILoadGoods>();
			window.Item = _item;
			window.Slot = _slot;
			window.Festival = _festival;
			window.Open();
		}
	}
}
