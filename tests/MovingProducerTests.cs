/*
 * Covers a moving producer built as Sheep, entity id 5. The constructor creates it, keeps its
 * animator and waits a tenth of a second, so every test starts from a hungry producer centred by
 * the camera. Feeding it food, item 10, gives charges, and each finished job leaves wool, item 14,
 * that a tap collects. When the charges run out, it becomes hungry again.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using UnityEngine;
using Xunit;
using static UnityEngine.Engine;

public class MovingProducerTests : SceneTest
{
	const int Food = 10, Wool = 14;
	EntityMovingProducer sheep;
	Animator anim;

	public MovingProducerTests()
	{
		sheep = Create<EntityMovingProducer>("Sheep", 5);
		anim = sheep.ViewObject.GetComponentInChildren<Animator>();
		Wait(0.1f);
	}

	[Fact]
	public void FedProducerWandersMakesItsProductsAndGetsHungryAgain()
	{
		Assert.True(anim.parameters["IsHungry"]);
		Assert.Equal(GameCamera.instance.transform.position, sheep.ViewObjectPosition);
		Items.AddItem(Food, 2, null);
		sheep.StartJob(ItemDatabase.instance[Food]);
		// Two food stored give 2 charges and leave none in storage.
		Assert.Equal(0, Items.ItemCount(Food));
		Assert.Equal(2, sheep.Charges);
		Assert.Equal("Feed", anim.state);
		// By 3.5 seconds the producer is walking, with a size of 2 by 2 by 2.
		Wait(3.5f);
		Assert.True(sheep.ViewObject.GetComponent<Unit>().IsMoving);
		Assert.Equal(new Vector3(2, 2, 2), sheep.ViewObject.Size);

		Tap(sheep.ViewObject);
		Assert.Equal(1, Items.ItemCount(Wool));
		Assert.Equal("Collect", anim.state);
		Assert.False(sheep.ViewObject.GetComponent<Unit>().IsMoving);
		Assert.Equal(1, sheep.Charges);
		// The job now running is the last.
		sheep.Charges = 0;
		// After this last job is collected the producer stays fed for 5.5 seconds, then turns
		// hungry, and its save holds 0 under "c".
		Wait(5.5f);
		Tap(sheep.ViewObject);
		Assert.Equal(2, Items.ItemCount(Wool));
		Assert.False(anim.parameters["IsHungry"]);
		Wait(5.5f);
		Assert.True(anim.parameters["IsHungry"]);
		Assert.Equal(0, sheep.Serialize().Get<int>("c"));
	}

	[Fact]
	public void FeedingBuysMissingFoodWithGemsAndOtherItemsAreIgnored()
	{
		sheep.StartJob(ItemDatabase.instance[Wool]);
		// Wool is not food, so the first call gives nothing, and food with none owned and no gems
		// gives nothing either. One owned food plus one gem then covers the pair and gives 2
		// charges.
		sheep.StartJob(ItemDatabase.instance[Food]);
		Assert.Equal(0, sheep.Charges);
		Items.AddItem(ItemDatabase.instance.bankCurrencyId, 1, null);
		Items.AddItem(Food, 1, null);
		sheep.StartJob(ItemDatabase.instance[Food]);
		Assert.Equal(2, sheep.Charges);
		Assert.Equal(0, Items.ItemCount(ItemDatabase.instance.bankCurrencyId));
		Assert.Equal(0, Items.ItemCount(Food));
	}

	[Fact]
	public void TapOnABusyProducerCollectsNothing()
	{
		Items.AddItem(Food, 2, null);
		sheep.StartJob();
		Wait(2);
		// Two seconds into a job nothing is ready, so the collect fails and no wool arrives.
		Assert.False(sheep.TryCollect());
		Assert.Equal(0, Items.ItemCount(Wool));
	}
}
