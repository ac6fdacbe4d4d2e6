using System.Collections.Generic;
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;
using UnityEngine;
using Xunit;

public class PlayerItemsTests : SceneTest
{
	[Fact]
	public void RejectKeepsTheStorageCapacityButNotForCurrencies()
	{
		Items.StorageCapacity = 10;
		Items.AddItem(10, 8, null);
		var more = new List<Item> { new Item(11, 3) };
		Assert.False(Items.CanAddItems(more, ProcessMethod.Reject));
		Assert.False(Items.AddItems(more, null, ProcessMethod.Reject, DisplayType.Drop));
		Assert.Equal(0, Items.ItemCount(11));
		Assert.True(Items.CanAddItems(new List<Item> { new Item(ItemDatabase.instance.coinsId, 500), new Item(11, 2) }, ProcessMethod.Reject));
		Assert.True(Items.CanAddItems(more, ProcessMethod.NoCheck));
	}

	[Fact]
	public void RemoveItemsTakesAllOrNothing()
	{
		Items.AddItem(10, 5, null);
		Items.AddItem(11, 1, null);
		Assert.False(Items.RemoveItems(new List<Item> { new Item(10, 2), new Item(11, 2) }));
		Assert.Equal(5, Items.ItemCount(10));
		Assert.True(Items.RemoveItems(new List<Item> { new Item(10, 2), new Item(11, 1) }));
		Assert.Equal(3, Items.ItemCount(10));
		Assert.Equal(0, Items.ItemCount(11));
	}

	[Fact]
	public void QuestCompletesOnlyWithItsItemsHeld()
	{
		var tasks = Player.Current.Tasks;
		var quest = tasks.AddQuest(TaskDatabase.instance[3]);
		Items.AddItem(13, 1, null);
		Assert.False(tasks.QuestComplete(quest));
		Assert.Contains(quest, tasks.Quests);
		Items.AddItem(13, 1, null);
		Assert.True(tasks.QuestComplete(quest));
		Assert.Equal(0, Items.ItemCount(13));
		Assert.DoesNotContain(quest, tasks.Quests);
	}

	[Fact]
	public void PaymentBuysTheShortageWithGemsOrFails()
	{
		int done = 0, failed = 0;
		var price = new List<Item> { new Item(13, 5) };
		Items.AddItem(13, 2, null);
		Payment.Pay(price, () => done++, () => failed++, null, "test");
		Assert.Equal(1, failed);
		Assert.Equal(2, Items.ItemCount(13));

		Items.AddItem(ItemDatabase.instance.bankCurrencyId, 4, null);
		Payment.Pay(price, () => done++, () => failed++, null, "test");
		Assert.Equal(1, done);
		Assert.Equal(0, Items.ItemCount(13));
		Assert.Equal(1, Items.ItemCount(ItemDatabase.instance.bankCurrencyId));
	}

	[Fact]
	public void DelayedEffectsWaitInTheStackAndSilentOnesNeverShow()
	{
		var source = new GameObject("Source");
		Items.AddItem(10, 1, source, ProcessMethod.NoCheck, DisplayType.Silent);
		Items.EffectDelayBegin();
		Items.AddItem(11, 2, source);
		Items.RemoveItem(10, 1);
		var stack = Items.EffectDelayEnd();
		Assert.Equal(0, source.transform.childCount);
		Assert.Equal(2, stack.Stack.Count);
		Assert.True(stack.Stack[0].IsFirstItem);
		Assert.Equal(-1, stack.Stack[1].Count);
		Items.EffectDelayExecute(stack);
		Assert.Equal("Milk", source.transform.GetChild(0).name);
		Items.AddItem(11, 1, source);
		Assert.Equal(2, source.transform.childCount);
	}
}
