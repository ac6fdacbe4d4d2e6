using System.Collections.Generic;
using Mimenia.SDK.Items;
using UnityEngine;

namespace Mimenia.SDK
{
	/// <summary>
	/// The festival's market: the player sells goods for coins and buys flagged goods once each.
	/// </summary>
	public class FestivalManager : MonoBehaviour
	{
		public class ItemFlagged : Item
		{
			public bool IsBought;

			public ItemFlagged(int _id, long _count) : base(_id, _count)
			{
			}
		}

		public static FestivalManager Instance { get; private set; }

		void Awake()
		{
			Instance = this;
		}

		public Item GetSellPrice(Item _item)
		{
			return new Item(ItemDatabase.instance.coinsId, _item.Data.BasicPrice * _item.Count);
		}

		public Item GetBuyPrice(ItemFlagged _item)
		{
			return GetSellPrice(_item);
		}

		public void GetReward(Item _coins)
		{
			Player.Current.Items.AddItem(_coins.id, (int)_coins.Count, gameObject);
		}

		/// <summary>
		/// Pays the price in coins, gives the item and marks it bought; false when it does not fit the storage
		/// or the player cannot pay.
		/// </summary>
		public bool Buy(ItemFlagged _item, bool _silent)
		{
			if (!Player.Current.Items.CanAddItems(new List<Item> { _item }, ProcessMethod.Reject))
				return false;
			if (!Player.Current.Items.RemoveItems(new List<Item> { GetBuyPrice(_item) }))
				return false;
			Player.Current.Items.AddItem(_item.id, (int)_item.Count, gameObject, ProcessMethod.NoCheck, _silent ? DisplayType.Silent : DisplayType.Drop);
			_item.IsBought = true;
			return true;
		}
	}
}
