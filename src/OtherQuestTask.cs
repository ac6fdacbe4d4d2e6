using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;

/// <summary>
/// One staged task of a quest: active, then loaded once its items are there, then done once paid.
/// </summary>
public class OtherQuestTask
{
	public OtherQuestState State = OtherQuestState.active;
	public Item Item;
	public QuestInfo Quest;

	public OtherQuestTask(QuestInfo _quest, Item _item)
	{
		Quest = _quest;
		Item = _item;
	}
}
