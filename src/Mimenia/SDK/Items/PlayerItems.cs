using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Items
{
	/// <summary>
	/// The items a player holds. Every change not made silently shows an effect: at once, or, between
	/// EffectDelayBegin and EffectDelayEnd, kept in a stack to be played later.
	/// </summary>
	public class PlayerItems
	{
		public class OnItemUpdateStack
		{
			public int ID;
			/// <summary>
			/// Negative for a removal.
			/// </summary>
			public int Count;
			public GameObject Object;
			/// <summary>
			/// The player held none before.
			/// </summary>
			public bool IsFirstItem;

			public OnItemUpdateStack(int _id, int _count, GameObject _object, DisplayType _display, bool _isFirstItem)
			{
				ID = _id;
				Count = _count;
				Object = _object;
				IsFirstItem = _isFirstItem;
			}
		}

		public class EffectStack
		{
			public List<OnItemUpdateStack> Stack = new List<OnItemUpdateStack>();
		}

		/// <summary>
		/// The item's id and its signed change.
		/// </summary>
		public event Action<int, int> ItemsUpdatedEvent;
		/// <summary>
		/// How many items the storage holds; items whose data says so (coins, gems, experience, joy) are not
		/// stored.
		/// </summary>
		public int StorageCapacity = 100;

		private Dictionary<int, long> counts = new Dictionary<int, long>();
		private EffectStack delayed;

		public ItemData Coins
		{
			get { return ItemDatabase.instance[ItemDatabase.instance.coinsId]; }
		}

		public ItemData Experience
		{
			get { return ItemDatabase.instance[ItemDatabase.instance.expId]; }
		}

		public int ItemCount(int _id)
		{
			long count;
			return counts.TryGetValue(_id, out count) ? (int)count : 0;
		}

		public bool AddItem(int _id, int _count, GameObject _source, ProcessMethod _method = ProcessMethod.NoCheck, DisplayType _display = DisplayType.Drop)
		{
			return AddItems(new List<Item> { new Item(_id, _count) }, _source, _method, _display);
		}

		/// <summary>
		/// Adds nothing when Reject finds that the items do not fit the storage.
		/// </summary>
		public bool AddItems(List<Item> _items, GameObject _source, ProcessMethod _method, DisplayType _display)
		{
			if (!CanAddItems(_items, _method))
				return false;
			foreach (var item in _items)
				Change(item.id, (int)item.Count, _source, _display);
			return true;
		}

		public bool CanAddItems(List<Item> _items, ProcessMethod _method)
		{
			if (_method == ProcessMethod.NoCheck)
				return true;
			long stored = 0;
			foreach (var count in counts)
				if (IsStored(count.Key))
					stored += count.Value;
			foreach (var item in _items)
				if (IsStored(item.id))
					stored += item.Count;
			return stored <= StorageCapacity;
		}

		/// <summary>
		/// Adds the items to the list, one entry an id.
		/// </summary>
		public static void AddItemsToListWithoutDuplicates(Item[] _items, List<Item> _list)
		{
			foreach (var item in _items)
			{
				int index = _list.FindIndex(_listed => _listed.id == item.id);
				if (index < 0)
					_list.Add(new Item(item.id, item.Count));
				else
					_list[index] = new Item(item.id, _list[index].Count + item.Count);
			}
		}

		private static bool IsStored(int _id)
		{
			var data = ItemDatabase.instance[_id];
			return data == null || data.Stored;
		}

		public void RemoveItem(int _id, int _count)
		{
			Change(_id, -_count, null, DisplayType.Drop);
		}

		/// <summary>
		/// Removes nothing unless all the items are held.
		/// </summary>
		public bool RemoveItems(List<Item> _items)
		{
			foreach (var item in _items)
				if (ItemCount(item.id) < item.Count)
					return false;
			foreach (var item in _items)
				RemoveItem(item.id, (int)item.Count);
			return true;
		}

		private void Change(int _id, int _count, GameObject _source, DisplayType _display)
		{
			int before = ItemCount(_id);
			counts[_id] = before + _count;
			ItemsUpdatedEvent.Execute(_id, _count);
			if (_display == DisplayType.Silent)
				return;
			var effect = new OnItemUpdateStack(_id, _count, _source, _display, before == 0);
			if (delayed != null)
				delayed.Stack.Add(effect);
			else
				Play(effect);
		}

		public void EffectDelayBegin()
		{
			delayed = new EffectStack();
		}

		public EffectStack EffectDelayEnd()
		{
			var stack = delayed;
			delayed = null;
			return stack;
		}

		public void EffectDelayExecute(EffectStack _stack)
		{
			foreach (var effect in _stack.Stack)
				Play(effect);
		}

		/// <summary>
		/// The drop's art is missing, so a blank object named after the item stands at the effect's object.
		/// </summary>
		private static void Play(OnItemUpdateStack _effect)
		{
			var drop = new GameObject(new Item(_effect.ID, 0).name);
			if (_effect.Object != null)
				drop.transform.SetParent(_effect.Object.transform, false);
		}
	}
}
