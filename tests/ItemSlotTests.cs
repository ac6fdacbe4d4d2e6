/*
 * Covers the item slot prefabs. Plain and clickable slots show counts coloured by whether enough
 * is owned. A press tweens the clickable icon's scale up and back, and release opens the item
 * hint. A delivery slot shows a mark when enough is owned, and its button opens the hint. The shop
 * description formats its count text differently for each Init overload.
 */
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class ItemSlotTests : SceneTest
{
	[Fact]
	public void SlotsShowCountsInTheGoodOrBadColour()
	{
		Items.AddItem(11, 3, null);
		var slot = New<ItemPrefab>("Slot");
		slot.Init(new Item(11, 5));
		var text = Part<Text>(slot, "countText");
		Assert.Equal("5/3", text.text);
		// 3 owned against the 5 shown falls short, so the bad colour is used; the clickable slot's
		// 3 and 3 get the good colour.
		Assert.Equal(GUIItem.BadColor, text.color);
		Assert.Equal("Icons/milk", Part<Image>(slot, "image").sprite.name);

		var clickable = New<ClickableItemPrefab>("Clickable");
		clickable.Init(11, 3, 3);
		Assert.Equal("3/3", Part<Text>(clickable, "countText").text);
		Assert.Equal(GUIItem.GoodColor, Part<Text>(clickable, "countText").color);
	}

	[Fact]
	public void PressGrowsTheIconAndBackAndReleaseOpensTheHint()
	{
		var slot = New<ClickableItemPrefab>("Clickable");
		var icon = Part<Image>(slot, "image");
		// The tweener is put into the slot's iconScaleTweener field on the icon object, so the
		// press has a scale to drive.
		Set(slot, "iconScaleTweener", icon.gameObject.AddComponent<TweenScale>());
		slot.Init(12, "7");
		Press(slot);
		// The icon peaks at 1.3 at 0.17 seconds and is back to 1 by 0.37, within two decimals.
		Wait(0.17f);
		Assert.Equal(1.3f, icon.transform.localScale.x, 2);
		Wait(0.2f);
		Assert.Equal(1.0f, icon.transform.localScale.x, 2);
		Release(slot);
		var hint = GUIManager.Instance.GetWindow<UIItemHInt>();
		Assert.True(hint.IsOpen);
		Assert.Equal("Eggs", Part<Text>(hint, "nameText").text);
	}

	[Fact]
	public void DeliverySlotShowsItsMarkWhenEnoughAndItsButtonOpensTheHint()
	{
		var slot = New<DeliveryItemPrefab>("Delivery");
		Items.AddItem(13, 2, null);
		slot.Init(new Item(13, 2));
		Assert.True(slot.Mark.activeSelf);
		slot.Init(new Item(10, 1));
		Assert.False(slot.Mark.activeSelf);
		Tap(Part<Button>(slot, "ImageButton"));
		Assert.Equal("Wheat", Part<Text>(GUIManager.Instance.GetWindow<UIItemHInt>(), "nameText").text);
	}

	[Fact]
	public void ShopDescriptionShowsEachForm()
	{
		var description = New<ShopItemDescriptionPrefab>("Description");
		var text = Part<Text>(description, "countText");
		var max = Part<Text>(description, "maxText");
		// A count with false gives a minus sign and a plain count a plus sign with the max text. A
		// string replaces the icon with itself, and a percent value drops the max text.
		description.Init(null, 4, false);
		Assert.Equal("-4", text.text);
		description.Init(7);
		Assert.Equal("+7", text.text);
		Assert.True(max.enabled);
		Assert.Equal("Prices/People", Part<Image>(description, "image").sprite.name);
		description.Init("Sale");
		Assert.False(Part<Image>(description, "image").enabled);
		Assert.Equal("Sale", text.text);
		description.Init(default(Mimenia.SDK.Tools.Icons), 15);
		Assert.Equal("+15%", text.text);
		Assert.False(max.enabled);
	}
}
