using System;
using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
	/// <summary>
	/// A quest generator: a quest made from it asks for one of its tasks, picked at random, and pays its
	/// rewards.
	/// </summary>
	[Serializable]
	public class TaskData
	{
		public int id;
		public List<Item> tasks = new List<Item>();
		public List<QuestReward> rewards = new List<QuestReward>();
	}
}
