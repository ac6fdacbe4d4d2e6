/*
 * A reward entry; Item builds a fresh Item from its id and count on every read.
 */
using System;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
	[Serializable]
	public class QuestReward
	{
		public QuestRewardType type;
		public int itemID;
		public int itemCount;
		public QuestRewardVisibility visibility;

		public Item Item
		{
			get { return new Item(itemID, itemCount); }
		}
	}
}
