/*
 * Turns a reward list into items, one per reward and in the same order, ignoring type and
 * visibility.
 */
using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
	public static class QuestRewardExtensions
	{
		public static List<Item> ToItems(this List<QuestReward> _rewards)
		{
			var items = new List<Item>(_rewards.Count);
			foreach (var reward in _rewards)
				items.Add(reward.Item);
			return items;
		}
	}
}
