/*
 * Exercises the recipe item that is dragged out of a list, and the colour item, through pointer
 * events and the UIEventManager drag callbacks. The constructor hooks all three callbacks before
 * each test, so a test can check what a drag reported. Recipe builds an entity view from a
 * database id and a recipe item that makes one of item 13. That item is initialised active or not,
 * with the number 10, which an inactive item shows as its needed level.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class DragItemTests : SceneTest
{
	/// <summary>
	/// started stays -1 until a drag start reports an id. ended adds 1 for each end callback and 10
	/// for each after-end callback, so 11 means one of each.
	/// </summary>
	int started = -1, ended;

	public DragItemTests()
	{
		UIEventManager.onReciepeDragStart = _id => started = _id;
		UIEventManager.onReciepeDragEnd = () => ended++;
		UIEventManager.onAfterReciepeDragEnd = () => ended += 10;
	}

	static ReceipeItem Recipe(int _entity, bool _active = true)
	{
		var entity = New<EntityBase>("Entity");
		entity.EntityData = EntityDatabase.instance[_entity];
		var item = New<ReceipeItem>("Recipe");
		var recipe = new ItemCraftData { Result = new Item(13, 1) };
		item.Init(null, entity, recipe, _active, 10, true);
		return item;
	}

	[Fact]
	public void DraggedIconFollowsThePointerAboveItsNeighboursAndGoesBack()
	{
		var item = Recipe(6);
		var icon = Part<Image>(item, "image");
		var data = new PointerEventData();
		Press(item);
		item.OnBeginDrag(data);
		Assert.Equal(10, started);
		Input.mousePosition = new Vector3(30, 40, 0);
		// With the pointer at (30, 40), the drag moves the icon under the item itself and places
		// it last among the children, so it draws above its neighbours. It also moves the icon to
		// x 30.
		item.OnDrag(data);
		Assert.Equal(item.transform, icon.transform.parent);
		Assert.Equal(item.transform.childCount - 1, icon.transform.GetSiblingIndex());
		Assert.Equal(30, icon.transform.position.x);
		item.OnEndDrag(data);
		Assert.Equal(11, ended);
		// Ending the drag puts the icon back under the myTransform part at local zero.
		Assert.Equal(Part<Transform>(item, "myTransform"), icon.transform.parent);
		Assert.Equal(Vector3.zero, icon.transform.localPosition);

		// A drag of (5, 5) must not open the recipe hint. A plain tap does open it and names the
		// result, item 13, as Bread.
		Drag(item, new Vector2(5, 5));
		Assert.False(GUIManager.Instance.GetWindow<UIReceipeHint>().IsOpen);
		Tap(item);
		Assert.Equal("Bread", Part<Text>(GUIManager.Instance.GetWindow<UIReceipeHint>(), "nameText").text);
	}

	[Fact]
	public void InactiveItemIsGreyedWithItsLevelAndIgnoresInput()
	{
		var item = Recipe(6, false);
		Assert.Equal("lvl10", Part<Text>(item, "needLevelText").text);
		Assert.Equal("Materials/Ice", Part<Image>(item, "image").material.name);
		Assert.True(Part<Image>(item, "lockImage").enabled);
		// Neither a drag nor a tap reaches the callbacks or the hint on an inactive item.
		Drag(item, new Vector2(5, 5));
		Tap(item);
		Assert.Equal(-1, started);
		Assert.Equal(0, ended);
		Assert.False(GUIManager.Instance.GetWindow<UIReceipeHint>().IsOpen);
	}

	[Fact]
	public void GarbageShowsItsLiveCountAndSowsWhileDragged()
	{
		// Entity 8 is the garbage case. Its count text is read while dragging, after 4 of item 10
		// are added, and the sow animation plays from drag start to drag end.
		var item = Recipe(8);
		var count = Part<Text>(item, "countText");
		Assert.True(count.transform.parent.gameObject.activeSelf);
		Items.AddItem(10, 4, null);
		Press(item);
		item.OnBeginDrag(null);
		Assert.Equal("Play", Part<Animator>(item, "sowItemAnim").state);
		item.OnDrag(null);
		Assert.Equal("4", count.text);
		Release(item);
		item.OnEndDrag(null);
		Assert.Equal("Stop", Part<Animator>(item, "sowItemAnim").state);
		Tap(item);
		// Here a tap opens the item hint rather than the recipe hint, and names item 10 as Wheat.
		Assert.Equal("Wheat", Part<Text>(GUIManager.Instance.GetWindow<UIItemHInt>(), "nameText").text);
	}

	[Fact]
	public void ColourItemGreysAndShowsTheRubyWhenNoneAreOwned()
	{
		var item = New<ColorDragItem>("Colour");
		// With none of item 11 owned, the colour item shows the ruby and the Ice material. Once
		// one is owned and Init gets counts, the ruby hides and the material clears.
		item.Init(11);
		Assert.True(Part<Image>(item, "ruby").enabled);
		Assert.Equal("Materials/Ice", Part<Image>(item, "image").material.name);
		Items.AddItem(11, 1, null);
		item.Init(11, 1, 1);
		Assert.False(Part<Image>(item, "ruby").enabled);
		Assert.Null(Part<Image>(item, "image").material);
	}
}
