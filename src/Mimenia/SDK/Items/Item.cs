/*
 * A count of one item kind, stored in JSON under "id" and "c". Its name comes from ItemDatabase,
 * or is the id as text when the id is unknown.
 */
using System;

namespace Mimenia.SDK.Items
{
	/// <summary>
	/// A count of one kind of item.
	/// </summary>
	[Serializable]
	public class Item
	{
		public int id;
		public long Count;

		public Item()
		{
		}

		public Item(int _id, long _count)
		{
			id = _id;
			Count = _count;
		}

		public Item(JsonObject _data)
		{
			id = _data.Get("id", 0);
			Count = _data.Get("c", 0L);
		}

		public ItemData Data
		{
			get { return ItemDatabase.instance[id]; }
		}

		public string name
		{
			get { return Data != null ? Data.name : id.ToString(); }
		}

		public JsonObject Serialize()
		{
			return new JsonObject { { "id", id }, { "c", Count } };
		}

		/// <summary>
		/// Adding makes a new Item and leaves the original count as it was, e.g. 5 + 3 gives a
		/// fresh Item of 8.
		/// </summary>
		public static Item operator +(Item _item, int _count)
		{
			return new Item(_item.id, _item.Count + _count);
		}
	}
}
