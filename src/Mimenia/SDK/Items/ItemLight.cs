using System;

namespace Mimenia.SDK.Items
{
	/// <summary>
	/// An item as the inspector sets it.
	/// </summary>
	[Serializable]
	public class ItemLight
	{
		public int id;
		public int count;

		public Item AsItem
		{
			get { return new Item(id, count); }
		}
	}
}
