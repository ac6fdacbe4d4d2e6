/*
 * Exercises the Christmas tree entity: joy, as item 4, fills toward a need, and a tap on the
 * tree's view with enough joy pays rewards and raises the level, while the view shows presents as
 * long as a reward waits. Each test builds a fresh tree through Create, which waits a tenth of a
 * second after creating it. The test then drives the tree with item gains, taps and waits, and
 * checks the tree, the stored item counts and the view objects.
 */
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using UnityEngine;
using Xunit;
using static UnityEngine.Engine;

public class ChristmasTreeTests : SceneTest
{
	const int Joy = 4;

	EntityChristmasTree Create(JsonObject _save = null)
	{
		var tree = Create<EntityChristmasTree>("ChristmasTree", 1, _save);
		Wait(0.1f);
		return tree;
	}

	[Fact]
	public void TapWithEnoughJoyPaysTheGeneratorsRewardsAndRaisesTheLevel()
	{
		var tree = Create();
		Assert.Equal(50, tree.JoyNeeded);
		Tap(tree.ViewObject);
		// With no joy yet, the tap leaves the tree at level 0.
		Assert.Equal(0, tree.TreeLevel);

		// Joy takes no room: more of it than the storage holds still lets the reward in.
		Items.AddItem(Joy, 125, null);
		Assert.True(tree.RewardReady);
		// The reward is checked with the player at level 2: 3 coins and 2 of item 13, after which
		// the need rises from 50 to 65.
		Player.Current.level = 2;
		Tap(tree.ViewObject);
		Assert.Equal(1, tree.TreeLevel);
		Assert.Equal(0, tree.JoyCurrent);
		Assert.Equal(3, Items.ItemCount(ItemDatabase.instance.coinsId));
		Assert.Equal(2, Items.ItemCount(13));
		Assert.Equal(65, tree.JoyNeeded);

		// A tree rebuilt from the save must come back with the raised need of 65 and level 1.
		var copy = Create(tree.Serialize());
		Assert.Equal(65, copy.JoyNeeded);
		Assert.Equal(1, copy.TreeLevel);
	}

	[Fact]
	public void RewardIsReadyOnlyOnTheGainThatCrossesTheNeed()
	{
		var tree = Create();
		int ready = 0;
		tree.OnRewardReady += () => ready++;
		// 45 stays under the need of 50, the further 7 reach 52 and fire the event once, and 3
		// more, to 55, do not fire it again.
		Items.AddItem(Joy, 45, null);
		Assert.Equal(0, ready);
		Items.AddItem(Joy, 7, null);
		Assert.Equal(1, ready);
		// Crossing the need also leaves the game camera at the tree's view position.
		Assert.Equal(tree.ViewObjectPosition, GameCamera.instance.transform.position);
		Items.AddItem(Joy, 3, null);
		Assert.Equal(1, ready);
	}

	[Fact]
	public void FullStorageTakesNothingAndOffersAnExtension()
	{
		var tree = Create();
		Items.AddItem(Joy, 50, null);
		// The capacity shrinks only after the joy is in, so it is the reward that no longer fits.
		// Taking then fails and changes nothing, and it opens the storage window without adding a
		// quest.
		Items.StorageCapacity = 1;
		Assert.False(tree.TryTakeReward());
		Assert.Equal(50, tree.JoyCurrent);
		Assert.Equal(0, tree.TreeLevel);
		Assert.True(GUIManager.Instance.GetWindow<UIExtendStorageInterface>().IsOpen);
		Assert.Empty(Player.Current.Tasks.Quests);
	}

	[Fact]
	public void PresentsShowWhileReadyAndOpenWithTheGainsDealtRoundRobin()
	{
		var tree = Create();
		var view = tree.ViewObject.GetComponent<ChristmasTreeView>();
		// Presents start hidden and show half a second after the need is met, with the tree in its
		// Complete0 state.
		Assert.False(view.Presents[0].gameObject.activeSelf);
		Items.AddItem(Joy, 50, null);
		Wait(0.5f);
		Assert.True(view.Presents[2].gameObject.activeSelf);
		Assert.Equal("Complete0", view.TreeAnim.state);

		// The tap plays Happy0 and puts a Joy child under the animator. After 1.6 seconds the
		// present tops are open, a Top(Clone) carrying an ObjectParticle exists, and the level-up
		// effect plays.
		Tap(tree.ViewObject);
		Assert.Equal("Happy0", view.TreeAnim.state);
		Assert.Equal("Joy", view.TreeAnim.transform.GetChild(0).name);
		Wait(1.6f);
		Assert.False(view.Presents[2].Top.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("Top(Clone)").GetComponent<ObjectParticle>());
		Assert.True(view.LevelUpEffects[0].isPlaying);
		// 3 coins, 2 bread and 10 experience: 15 drops, 5 a present.
		foreach (var present in view.Presents)
			Assert.Equal(5, present.transform.childCount - 2);
		// Six seconds after the tap the clones are gone and the presents hidden.
		Wait(4.4f);
		Assert.Null(GameObject.Find("Top(Clone)"));
		Assert.False(view.Presents[0].gameObject.activeSelf);
		Assert.Equal("Stay1", view.TreeAnim.state);
	}
}
