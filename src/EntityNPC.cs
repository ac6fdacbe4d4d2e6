/*
 * Abstract base for town NPCs that each hold at most one quest, walk around as a pooled TownUnit
 * and report quest outcomes through static (all NPCs) and per-instance events. The quest is set by
 * subclasses or restored in Deserialize. TryCompleteQuest pays item rewards and clears it, and
 * TryRejectQuest cancels it in the player's tasks. Destroy always tries a rejection first.
 * Movement goes through MoveStart/MoveStop, which check the unit's state before calling virtual
 * hooks. The unit's OnStop is subscribed only while the view is enabled, and it raises the arrival
 * and reminder events.
 */
using System;
using Mimenia.SDK.Displays;
using Mimenia.SDK.Drawers;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Tools;
using UnityEngine;
#pragma warning disable 67 //Подавление ошибок об использовании событий

[RequireComponent(typeof(ComponentMapObject))]
public abstract class EntityNPC : EntityBase
{
	/// <summary>
	/// Static delegates are shared by every NPC, so a handler added here hears all NPCs. The
	/// instance fields below hear only this one.
	/// </summary>
	protected static Action<EntityNPC, QuestInfo> onGlobalSold;
	protected static Action<EntityNPC, QuestInfo> onGlobalRejected;
	protected static Action<EntityNPC> onGlobalArrived;
	protected Action<EntityNPC, QuestInfo> onSold;
	protected Action<EntityNPC, QuestInfo> onRejected;
	protected Action<EntityNPC> onArrived;
	protected static Action<EntityNPC, QuestInfo> onQuestRemind;
	protected TownUnit unit;
	protected bool isMoving;
	public static event Action<EntityNPC> OnNPCCreate;

	public static event Action<EntityNPC> OnNPCDestroy;

	/// <summary>
	/// The accessors wrap protected fields so derived classes can raise these events by invoking
	/// the fields, which a field-like event declared here would not allow.
	/// </summary>
	public static event Action<EntityNPC, QuestInfo> OnGlobalSold
	{
		add { onGlobalSold += value; }
		remove
		{
			if (onGlobalSold != null)
				onGlobalSold -= value;
		}
	}

	public static event Action<EntityNPC, QuestInfo> OnGlobalRejected
	{
		add { onGlobalRejected += value; }
		remove
		{
			if (onGlobalRejected != null)
				onGlobalRejected -= value;
		}
	}

	public static event Action<EntityNPC> OnGlobalArrived
	{
		add { onGlobalArrived += value; }
		remove
		{
			if (onGlobalArrived != null)
				onGlobalArrived -= value;
		}
	}

	public event Action<EntityNPC, QuestInfo> OnSold
	{
		add { onSold += value; }
		remove
		{
			if (onSold != null)
				onSold -= value;
		}
	}

	public event Action<EntityNPC, QuestInfo> OnRejected
	{
		add { onRejected += value; }
		remove
		{
			if (onRejected != null)
				onRejected -= value;
		}
	}

	public event Action<EntityNPC> OnArrived
	{
		add { onArrived += value; }
		remove
		{
			if (onArrived != null)
				onArrived -= value;
		}
	}

	public static event Action<EntityNPC, QuestInfo> OnQuestRemind
	{
		add { onQuestRemind += value; }
		remove
		{
			if (onQuestRemind != null)
				onQuestRemind -= value;
		}
	}

	public virtual bool IsWaitingForQuest
	{
		// A quest held while the NPC is still walking does not count as waiting.
		get { return Quest != null && !isMoving; }
	}

	protected ComponentMapObjectData map { get; private set; }

	protected override void Init()
	{
		base.Init();
		// The map data is fetched after base.Init and stored for OnStop's clickable reset. NPCs
		// are marked dynamic and can't be dragged.
		map = GetData<ComponentMapObjectData>();
		map.IsDynamic = true;
		map.IsDraggable = false;
		// Creation is announced only after the map flags are set, so listeners see a configured
		// NPC.
		OnNPCCreate.Execute(this);
	}

	public QuestInfo Quest { get; protected set; }

	protected virtual bool CheckComplete()
	{
		if (Quest == null) return false;
		return Controller.Player.Tasks.QuestComplete(Quest);
	}

	public virtual bool TryCompleteQuest()
	{
		// A reward is paid only when the player's tasks report the quest complete. Quest is
		// cleared before the events fire, so handlers receive the quest kept from before.
		if (!CheckComplete()) return false;
		// TakeReward must run before CompleteQuest, because it reads Quest.rewards and
		// CompleteQuest sets Quest to null.
		TakeReward();
		var quest = Quest;
		CompleteQuest();
		onGlobalSold.Execute(this, quest);
		onSold.Execute(this, quest);
		return true;
	}

	private void TakeReward()
	{
		foreach (var r in Quest.rewards)
		{
			// Only Items-type rewards are granted here; other reward types are skipped by this
			// loop.
			if (r.type == QuestRewardType.Items)
			{
				Player.Current.Items.AddItem(r.itemID, r.itemCount, ViewGameObject, ProcessMethod.NoCheck, GetRewardVisibility(r));
			}
		}
	}

	protected virtual DisplayType GetRewardVisibility(QuestReward _reward)
	{
		// Hidden non-experience rewards are added silently; hidden experience and all visible
		// rewards use Drop, so hidden experience still shows.
		return (_reward.visibility == QuestRewardVisibility.Hidden && _reward.itemID != ItemDatabase.instance.expId) ? DisplayType.Silent : DisplayType.Drop;
	}

	public virtual bool TryRejectQuest()
	{
		if (Quest == null) return false;
		// The quest is cancelled in the player's task list before the local state is cleared.
		Controller.Player.Tasks.QuestCancel(Quest);
		var quest = Quest;
		CompleteQuest();
		// As on completion, CompleteQuest runs first, so the rejected handlers get the quest kept
		// from before.
		onGlobalRejected.Execute(this, quest);
		onRejected.Execute(this, quest);
		return true;
	}

	protected virtual void CompleteQuest()
	{
		Quest = null;
		// Clearing isMoving also stops a later OnStop from raising the arrival events for the
		// abandoned trip.
		isMoving = false;
	}

	protected virtual void OnStop(Unit _unit)
	{
		if (isMoving)
		{
			// isMoving is cleared before the events fire, so a repeated stop doesn't announce
			// arrival twice.
			isMoving = false;
			map.IsClickableReset(this);
			onGlobalArrived.Execute(this);
			if (onArrived != null)
				onArrived.Invoke(this);
	
		}
		// The reminder fires on every stop while a quest is held and a unit is passed, whether or
		// not a move was in progress.
		if (Quest != null && onQuestRemind != null && _unit != null)
		{
			
			onQuestRemind(this, Quest);
		}
	}

	public virtual bool TrySendToQuest(bool _instant)
	{
		// By default an NPC can't be sent anywhere; derived classes override this.
		return false;
	}

	protected override GameObject ViewObjectInstantiate(EntityData _entity)
	{
		SpawnPool pool;
		// The "Mobs" pool is created on first spawn, and each prefab gets its own prefab pool
		// keyed by prefab name with one preloaded instance.
		if (!PoolManager.Pools.TryGetValue("Mobs", out pool))
		{
			pool = PoolManager.Pools.Create("Mobs");
			pool.dontReparent = false;
		}
		PrefabPool prefabPool;
		if (!pool.prefabPools.TryGetValue(_entity.prefab.name, out prefabPool))
		{
			prefabPool = new PrefabPool(_entity.prefab.transform) { preloadAmount = 1 };
			pool.CreatePrefabPool(prefabPool);
		}
		var obj = pool.Spawn(_entity.prefab.transform, Vector3.zero, Quaternion.identity);
		// A TownUnit is added when the prefab lacks one. It is kept in unit for the movement
		// wrappers and the OnStop subscription.
		unit = obj.GetComponent<TownUnit>() ?? obj.gameObject.AddComponent<TownUnit>();
		unit.InitManual();
		return unit.gameObject;
	}
	public override void Destroy(bool _isClearing = false, bool _removeViewObject = true)
	{
		// The quest is rejected before teardown, so the task is cancelled and rejected handlers
		// run while the entity still exists.
		TryRejectQuest();
		
		OnNPCDestroy.Execute(this);
	
		base.Destroy(_isClearing, _removeViewObject);
	}

	protected override void ViewObjectDestructor()
	{
		ViewObject.Entity = null;
		Bubbles.HideAll(ViewObjectTransform, false);
		SpawnPool pool;
		// Views return to the "Mobs" pool when it exists; otherwise the base destructor removes
		// them.
		if (PoolManager.Pools.TryGetValue("Mobs", out pool))
		{
			pool.Despawn(ViewObjectTransform, pool.transform);
		} else {
			base.ViewObjectDestructor();
		}
	}

	protected override void OnViewEnable()
	{
		base.OnViewEnable();
		unit.OnStop += OnStop;
	}

	protected override void OnViewDisable()
	{
		base.OnViewDisable();
		unit.OnStop -= OnStop;
	}

	public override void Deserialize(JsonObject _data)
	{
		base.Deserialize(_data);
		JsonObject quest = _data.Get<JsonObject>("qst");
		if (quest != null)
		{
			// A saved "qst" object is re-registered in the player's tasks, and the returned
			// QuestInfo becomes the current quest.
			Quest = Player.Tasks.AddQuest(quest);
		}
	}

	public override JsonObject Serialize()
	{
		var json = base.Serialize();
		// "qst" is written only while a quest is held, which Deserialize reads back as no quest.
		if (Quest != null)
			json["qst"] = Quest.Serialize();
		return json;
	}

	/// <summary>
	/// Запускает перемещение юнита (обертка для юнита)
	/// </summary>
	public void MoveStart()
	{
		if (unit == null || unit.IsMoving)
			return;
		
		StartMoving();
	}

	protected virtual void StartMoving()
	{
		if (Quest != null && ViewObject != null)
		{
			// The base hook only reminds about a held quest; derived classes add the actual
			// walking.
			onQuestRemind.Execute(this, Quest);
		}
	}

	/// <summary>
	/// Стопает текущее перемещение (обертка для юнита)
	/// </summary>
	public void MoveStop()
	{
		if (unit == null || !unit.IsMoving)
			return;

		StopMoving();
	}

	protected virtual void StopMoving()
	{
		unit.StopWalking();
	}
}
#pragma warning restore 67
