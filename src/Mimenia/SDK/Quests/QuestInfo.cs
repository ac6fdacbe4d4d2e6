using System.Collections.Generic;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Quests
{
	/// <summary>
	/// A quest the player has taken: the items to hand in, staged as tasks, and the rewards.
	/// </summary>
	public class QuestInfo
	{
		public int id;
		public List<OtherQuestTask> tasks = new List<OtherQuestTask>();
		public List<QuestReward> rewards = new List<QuestReward>();

		public QuestInfo(TaskData _data)
		{
			id = _data.id;
			if (_data.tasks.Count > 0)
			{
				var item = _data.tasks.GetRandom();
				tasks.Add(new OtherQuestTask(this, new Item(item.id, item.Count)));
			}
			rewards.AddRange(_data.rewards);
		}

		/// <summary>
		/// A saved quest; its rewards come from its generator.
		/// </summary>
		public QuestInfo(JsonObject _data)
		{
			id = _data.Get("id", 0);
			foreach (JsonObject task in _data.Get<JsonArray>("t"))
				tasks.Add(new OtherQuestTask(this, new Item(task)));
			rewards.AddRange(TaskDatabase.instance[id].rewards);
		}

		public JsonObject Serialize()
		{
			var saved = new JsonArray(tasks.Count);
			foreach (var task in tasks)
				saved.Add(task.Item.Serialize());
			return new JsonObject { { "id", id }, { "t", saved } };
		}

		public void SetTaskLoad(OtherQuestTask _task)
		{
			_task.State = OtherQuestState.loaded;
		}

		public void SetTaskDone(OtherQuestTask _task)
		{
			_task.State = OtherQuestState.done;
		}
	}
}
