using System;
using System.Collections.Generic;

namespace Mimenia.SDK.Items
{
	/// <summary>
	/// A recipe: the components it takes, the item it makes and how many seconds that takes.
	/// </summary>
	[Serializable]
	public class ItemCraftData
	{
		public List<Item> Components = new List<Item>();
		public Item Result;
		public int Duration;
	}
}
