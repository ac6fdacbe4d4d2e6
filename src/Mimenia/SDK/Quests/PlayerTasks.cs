using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
	/// <summary>
	/// The quests a player has taken.
	/// </summary>
	public class PlayerTasks
	{
		public List<QuestInfo> Quests = new List<QuestInfo>();
		private PlayerItems items;

		public PlayerTasks(PlayerItems _items)
		{
			items = _items;
		}

		public QuestInfo AddQuest(TaskData _data)
		{
			return Add(new QuestInfo(_data));
		}

		public QuestInfo AddQuest(JsonObject _saved)
		{
			return Add(new QuestInfo(_saved));
		}

		private QuestInfo Add(QuestInfo _quest)
		{
			Quests.Add(_quest);
			return _quest;
		}

		/// <summary>
		/// Hands in the items of the tasks not yet done (paid) and ends the quest, only when the player holds
		/// them all.
		/// </summary>
		public bool QuestComplete(QuestInfo _quest)
		{
			var needed = new List<Item>();
			foreach (var task in _quest.tasks)
				if (task.State != OtherQuestState.done)
					needed.Add(task.Item);
			if (!items.RemoveItems(needed))
				return false;
			Quests.Remove(_quest);
			return true;
		}

		public void QuestCancel(QuestInfo _quest)
		{
			Quests.Remove(_quest);
		}
	}
}
