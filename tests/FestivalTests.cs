/*
 * Drives the two festival boxes with taps. An empty sell box opens the storage window for its slot
 * index, one holding an item opens the load-goods window, and one holding coins pays them once and
 * is left empty. The buy box sells its flagged item only when the coins are there and storage has
 * room, then marks it bought and greys its icon.
 */
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class FestivalTests : SceneTest
{
	[Fact]
	public void SellSlotOpensStorageOrLoadGoodsOrGivesItsCoins()
	{
		var box = New<FestivalBoxItem>("Box");
		box.index = 2;
		box.ShowEmpty();
		Tap(box);
		Assert.Equal(2, GUIManager.Instance.GetWindow<UINewStorage>().Slot);
		Assert.True(GUIManager.Instance.GetWindow<UINewStorage>().IsOpen);

		box.ShowItem(new Item(11, 3));
		// 3 of item 11 are priced at 15.
		Assert.Equal("15", Part<Text>(box, "priceText").text);
		Assert.Equal("x3", Part<Text>(box, "itemCountText").text);
		Tap(box);
		Assert.Equal(11, GUIManager.Instance.GetWindow<UILoadGoods>().Item.id);

		box.ShowCoin(new Item(ItemDatabase.instance.coinsId, 30));
		Assert.Equal("30", Part<Text>(box, "priceText").text);
		Tap(box);
		Assert.Equal(30, Items.ItemCount(ItemDatabase.instance.coinsId));
		Assert.True(Part<Text>(box, "emptyText").enabled);
		// A second tap on the now empty box pays nothing more.
		Tap(box);
		Assert.Equal(30, Items.ItemCount(ItemDatabase.instance.coinsId));
	}

	[Fact]
	public void BuySlotBuysOnceAndOnlyWhenPaid()
	{
		var box = New<FestivalSellBoxItem>("Box");
		var item = new FestivalManager.ItemFlagged(13, 2);
		box.ShowItem(item);
		// 2 of item 13 cost 16. With 20 coins, the purchase goes through only once capacity
		// reaches 2, and it leaves 4 coins.
		Assert.Equal("16", Part<Text>(box, "priceText").text);
		Tap(box);
		Assert.False(item.IsBought);
		Assert.False(Part<Image>(box, "okIcon").enabled);

		Items.AddItem(ItemDatabase.instance.coinsId, 20, null);
		Items.StorageCapacity = 1;
		Tap(box);
		Assert.False(item.IsBought);
		Assert.Equal(20, Items.ItemCount(ItemDatabase.instance.coinsId));
		Items.StorageCapacity = 2;
		Tap(box);
		Assert.True(item.IsBought);
		Assert.Equal(2, Items.ItemCount(13));
		Assert.Equal(4, Items.ItemCount(ItemDatabase.instance.coinsId));
		Assert.True(Part<Image>(box, "okIcon").enabled);
		Assert.Equal("Materials/Grayscale", Part<Image>(box, "itemIcon").material.name);
		Tap(box);
		Assert.Equal(2, Items.ItemCount(13));
	}
}
