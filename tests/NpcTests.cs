using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Worlds;
using UnityEngine;
using Xunit;
using static UnityEngine.Engine;

public class NpcTests : SceneTest
{
	const int Bread = 13;

	static T Create<T>(string _idle, JsonObject _save = null) where T : EntityNPC
	{
		var view = New<TownUnit>("View", false);
		var look = view.appearanceNode.gameObject.AddComponent<UnitAppearance>();
		look.animator = look.gameObject.AddComponent<Animator>();
		look.IdleAnimationStates = new[] { _idle };
		var prefab = New<T>("NPC", false);
		Set(prefab, "questGenerator", 3);
		var npc = Controller.Create(prefab, new EntityData { id = 4, name = "NPC", prefab = view.gameObject }, _save);
		((EntityCitizen)(object)npc).Target = new GameObject("Square").transform;
		((EntityCitizen)(object)npc).Target.position = new Vector3(3, 0, 4);
		return npc;
	}

	[Fact]
	public void CitizenTakesAQuestWalksAndIsPaidOnlyWithTheItems()
	{
		var citizen = Create<EntityCitizen>("Idle");
		int arrived = 0, reminded = 0;
		citizen.OnArrived += _npc => arrived++;
		EntityNPC.OnQuestRemind += (_npc, _quest) => reminded++;
		Assert.True(citizen.TrySendToQuest(false));
		Assert.False(citizen.TrySendToQuest(false));
		Wait(3);
		Assert.Equal(new Vector3(3, 0, 4), citizen.ViewObjectPosition);
		Assert.Equal(1, arrived);
		Assert.Equal(2, reminded);
		var unit = citizen.ViewObject.GetComponent<Unit>();
		unit.MoveTo(Vector3.zero);
		unit.StopWalking();
		Assert.Equal(1, arrived);
		Assert.Equal(3, reminded);

		Assert.False(citizen.TryCompleteQuest());
		Items.AddItem(Bread, 2, null);
		var saved = Create<EntityCitizen>("Idle", citizen.Serialize());
		Assert.Equal(Bread, saved.Quest.tasks[0].Item.id);
		Assert.True(citizen.TryCompleteQuest());
		Assert.Null(citizen.Quest);
		Assert.Equal(20, Items.ItemCount(ItemDatabase.instance.coinsId));
		Assert.Equal(1, Items.ItemCount(ItemDatabase.instance.bankCurrencyId));
		Assert.NotNull(citizen.ViewObject.transform.Find("Experience"));
		Assert.Null(citizen.ViewObject.transform.Find("Gems"));
	}

	[Fact]
	public void RejectingOrDestroyingCancelsTheQuestAndTheViewGoesBackToThePool()
	{
		var citizen = Create<EntityCitizen>("Idle");
		citizen.TrySendToQuest(true);
		Assert.True(citizen.TryRejectQuest());
		Assert.Empty(Player.Current.Tasks.Quests);
		citizen.TrySendToQuest(true);
		var view = citizen.ViewObject;
		citizen.Destroy();
		Assert.Empty(Player.Current.Tasks.Quests);
		Assert.Null(view.Entity);
		Assert.False(view.gameObject.activeSelf);
		var next = Create<EntityCitizen>("Idle");
		Assert.Same(view, next.ViewObject);
		Assert.Same(next, view.Entity);
	}

	[Fact]
	public void SantaTakesNoQuestAndWavesWhenHeStops()
	{
		var santa = Create<EntitySanta>("Wave");
		int arrived = 0;
		santa.OnArrived += _npc => arrived++;
		Assert.False(santa.TrySendToQuest(false));
		santa.MoveStart();
		Wait(3);
		santa.MoveStop();
		Assert.Equal(1, arrived);
		Assert.Null(santa.Target);
		Assert.Equal("Wave", santa.ViewObject.GetComponentInChildren<Animator>().state);
	}
}
