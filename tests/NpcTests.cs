/*
 * Covers the walking citizens and Santa. CreateWithTarget creates one and gives it a new target
 * transform at (3, 0, 4), which it reaches within 3 seconds. A citizen holds one quest at a time,
 * is reminded of it, and completes it only when its items are owned, paying coins and a gem.
 * Rejecting or destroying the citizen cancels the quest, and a destroyed citizen's view is reused
 * by the next one. Santa takes no quest and clears his target when he arrives.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Worlds;
using UnityEngine;
using Xunit;
using static UnityEngine.Engine;

public class NpcTests : SceneTest
{
	const int Bread = 13;

	static T CreateWithTarget<T>(string _prefab, int _id, JsonObject _save = null) where T : EntityCitizen
	{
		var npc = Create<T>(_prefab, _id, _save);
		npc.Target = new GameObject("Square").transform;
		npc.Target.position = new Vector3(3, 0, 4);
		return npc;
	}

	[Fact]
	public void CitizenTakesAQuestWalksAndIsPaidOnlyWithTheItems()
	{
		var citizen = CreateWithTarget<EntityCitizen>("Citizen", 4);
		int arrived = 0, reminded = 0;
		citizen.OnArrived += _npc => arrived++;
		EntityNPC.OnQuestRemind += (_npc, _quest) => reminded++;
		Assert.True(citizen.TrySendToQuest(false));
		// A second send fails while the first quest is held.
		Assert.False(citizen.TrySendToQuest(false));
		Wait(3);
		Assert.Equal(new Vector3(3, 0, 4), citizen.ViewObjectPosition);
		Assert.Equal(1, arrived);
		// Two reminders come by arrival. A third comes when the unit is sent elsewhere and
		// stopped, which counts as no arrival.
		Assert.Equal(2, reminded);
		var unit = citizen.ViewObject.GetComponent<Unit>();
		unit.MoveTo(Vector3.zero);
		unit.StopWalking();
		Assert.Equal(1, arrived);
		Assert.Equal(3, reminded);

		Assert.False(citizen.TryCompleteQuest());
		Items.AddItem(Bread, 2, null);
		// A citizen built from the save holds the same quest, whose first task asks for item 13.
		var saved = CreateWithTarget<EntityCitizen>("Citizen", 4, citizen.Serialize());
		Assert.Equal(Bread, saved.Quest.tasks[0].Item.id);
		QuestInfo quest = citizen.Quest, sold = null;
		citizen.OnSold += (_npc, _quest) => sold = _quest;
		Assert.True(citizen.TryCompleteQuest());
		Assert.Null(citizen.Quest);
		Assert.Same(quest, sold);
		// Completion pays 20 coins and 1 gem. It puts an Experience child under the view but no
		// Gems child.
		Assert.Equal(20, Items.ItemCount(ItemDatabase.instance.coinsId));
		Assert.Equal(1, Items.ItemCount(ItemDatabase.instance.bankCurrencyId));
		Assert.NotNull(citizen.ViewObject.transform.Find("Experience"));
		Assert.Null(citizen.ViewObject.transform.Find("Gems"));
	}

	[Fact]
	public void RejectingOrDestroyingCancelsTheQuestAndTheViewGoesBackToThePool()
	{
		var citizen = CreateWithTarget<EntityCitizen>("Citizen", 4);
		QuestInfo rejected = null;
		citizen.OnRejected += (_npc, _quest) => rejected = _quest;
		citizen.TrySendToQuest(true);
		var quest = citizen.Quest;
		Assert.True(citizen.TryRejectQuest());
		Assert.Empty(Player.Current.Tasks.Quests);
		Assert.Same(quest, rejected);
		citizen.TrySendToQuest(true);
		quest = citizen.Quest;
		var view = citizen.ViewObject;
		// Destroying fires OnRejected with the held quest as well, empties the quests, and
		// detaches and hides the view.
		citizen.Destroy();
		Assert.Empty(Player.Current.Tasks.Quests);
		Assert.Same(quest, rejected);
		Assert.Null(view.Entity);
		Assert.False(view.gameObject.activeSelf);
		var next = CreateWithTarget<EntityCitizen>("Citizen", 4);
		// The next citizen is given the very same view object.
		Assert.Same(view, next.ViewObject);
		Assert.Same(next, view.Entity);
	}

	[Fact]
	public void SantaTakesNoQuestAndWavesWhenHeStops()
	{
		var santa = CreateWithTarget<EntitySanta>("Santa", 3);
		int arrived = 0;
		santa.OnArrived += _npc => arrived++;
		Assert.False(santa.TrySendToQuest(false));
		santa.MoveStart();
		Wait(3);
		Assert.Equal(new Vector3(3, 0, 4), santa.ViewObjectPosition);
		Assert.Equal(1, arrived);
		Assert.Null(santa.Target);
		// Either a wave or a laugh may play when he stops.
		Assert.Contains(santa.ViewObject.GetComponentInChildren<Animator>().state, new[] { "Wave", "Laugh" });
	}
}
