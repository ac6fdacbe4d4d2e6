/*
 * Covers the slots that load goods into a quest task. Task adds quest 2 from the task database to
 * the player and sets its first task to need a given count of an item. A short task shows the
 * owned and needed counts with a gem price, and buying pays the gems, fills up the items and loads
 * the task. A wagon slot loads the task on Init when enough is owned, and its load button
 * completes the quest.
 */
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class LoadGoodsTests : SceneTest
{
	static OtherQuestTask Task(int _id, int _count)
	{
		var quest = Player.Current.Tasks.AddQuest(TaskDatabase.instance[2]);
		quest.tasks[0].Item = new Item(_id, _count);
		return quest.tasks[0];
	}

	[Fact]
	public void ShortTaskShowsOwnedAndGemPriceAndBuyLoadsIt()
	{
		Items.AddItem(ItemDatabase.instance.bankCurrencyId, 5, null);
		Items.AddItem(11, 4, null);
		var task = Task(11, 10);
		var slot = New<LoadItemPrefab>("Load");
		int refreshed = 0;
		slot.Init(task, () => refreshed++);
		Assert.Equal("4/10", Part<Text>(slot, "countText").text);
		// The 6 missing of item 11 are priced at 3 gems. Buying lowers the gems from 5 to 2 and
		// tops the owned count up to 10.
		Assert.Equal("3", Part<Text>(slot, "price").text);

		Tap(Part<Button>(slot, "buyItemButton"));
		Assert.Equal(OtherQuestState.loaded, task.State);
		Assert.Equal(1, refreshed);
		Assert.Equal(2, Items.ItemCount(ItemDatabase.instance.bankCurrencyId));
		Assert.Equal(10, Items.ItemCount(11));

		slot.Init(task, () => refreshed++);
		Assert.Equal("10/10", Part<Text>(slot, "countText").text);
		// With the task loaded, the slot swaps the buy button for the load button.
		Assert.True(Part<Button>(slot, "loadItemButton").gameObject.activeSelf);
		Assert.False(Part<Button>(slot, "buyItemButton").gameObject.activeSelf);
	}

	[Fact]
	public void EnoughItemsLoadTheTaskAndLoadPaysAndMarksItDone()
	{
		Items.AddItem(10, 6, null);
		var task = Task(10, 5);
		var slot = New<TrainItemPrefab>("Wagon");
		slot.Init(task, null);
		Assert.Equal(OtherQuestState.loaded, task.State);
		Assert.False(Part<Image>(slot, "okImage").enabled);

		Tap(Part<Button>(slot, "loadItemButton"));
		Assert.Equal(OtherQuestState.done, task.State);
		Assert.True(Player.Current.Tasks.QuestComplete(task.Quest));
		// Completing takes the 5 the task needs from the 6 owned, leaving 1.
		Assert.Equal(1, Items.ItemCount(10));
		slot.Init(task, null);
		// The first Init after completion plays Close and later ones play SetClose.
		Assert.Equal("Close", Part<Animator>(slot, "doorAnimation").state);
		Assert.True(Part<Image>(slot, "okImage").enabled);
		slot.Init(task, null);
		Assert.Equal("SetClose", Part<Animator>(slot, "doorAnimation").state);
	}
}
