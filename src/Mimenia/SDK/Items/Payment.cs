using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Items
{
	/// <summary>
	/// Pays with the game's own currencies; what the player lacks is bought with gems.
	/// </summary>
	public static class Payment
	{
		/// <summary>
		/// A gem buys its BasicPrice in coins' worth of items; at least one gem.
		/// </summary>
		public static int GetHardPrice(Item _item)
		{
			int gem = ItemDatabase.instance[ItemDatabase.instance.bankCurrencyId].BasicPrice;
			return Mathf.Max(1, (int)((_item.Data.BasicPrice * _item.Count + gem - 1) / gem));
		}

		public static void PurchaseShortage(List<Item> _items, Action _onDone, Action _onFail, Action _onCancel, string _reason)
		{
			var items = Player.Current.Items;
			var shortage = new List<Item>();
			int price = 0;
			foreach (var item in _items)
			{
				long missing = item.Count - items.ItemCount(item.id);
				if (missing <= 0)
					continue;
				shortage.Add(new Item(item.id, missing));
				price += GetHardPrice(shortage[shortage.Count - 1]);
			}
			if (shortage.Count > 0)
			{
				if (!items.RemoveItems(new List<Item> { new Item(ItemDatabase.instance.bankCurrencyId, price) }))
				{
					Debug.Log("Not enough gems for " + _reason);
					_onFail.Execute();
					return;
				}
				items.AddItems(shortage, null, ProcessMethod.NoCheck, DisplayType.Silent);
			}
			_onDone.Execute();
		}

		public static void Pay(Item _item, Action _onDone, Action _onFail, Action _onCancel, string _reason)
		{
			Pay(new List<Item> { _item }, _onDone, _onFail, _onCancel, _reason);
		}

		/// <summary>
		/// Takes the items, buying the shortage first.
		/// </summary>
		public static void Pay(List<Item> _items, Action _onDone, Action _onFail, Action _onCancel, string _reason)
		{
			PurchaseShortage(_items, () =>
			{
				Player.Current.Items.RemoveItems(_items);
				_onDone.Execute();
			}, _onFail, _onCancel, _reason);
		}
	}
}
