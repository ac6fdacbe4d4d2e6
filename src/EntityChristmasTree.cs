/*
 * A map entity that compares the player's count of a joy item with a threshold scaled by player
 * level, and grants a quest-generated reward when tapped. Crossing the threshold raises
 * OnRewardReady. TryTakeReward checks storage space, raises OnBeforeRewardCollected, spends the
 * joy, adds the items, raises the tree level, fires OnRewardCollected and recomputes the
 * threshold. JoyNeeded and TreeLevel persist through Serialize and Deserialize.
 */
using System;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Render;
using Mimenia.SDK.Worlds;
using Pathfinding;
using UnityEngine;
using Mimenia.SDK.Items;

public class EntityChristmasTree : EntityBase
{
	[SerializeField, Id(typeof(ItemDatabase)), Tooltip("Тип предмета, который требуется копить для получения подарков")]
	private int joyItem;
	[SerializeField, Id(typeof(TaskDatabase)), Tooltip("Ссылка на генератор, определяющий награду за заполнение шкалы счастья")]
	private int joyGenerator;
	[SerializeField, Tooltip("Необходимое количество счастья до получения подарка"), ExpressionArgument("L", 1d, "Уровень игрока")]
	private Expression joyNeeded = new Expression("45 + L * L * 5");
	public event Action OnRewardReady;
	public event Action OnBeforeRewardCollected;
	public event Action OnRewardCollected;
	public event Action OnRequrementsUpdated;
	public ItemData JoyItem { get; private set; }
	public TaskData JoyGenerator
	{
		get
		{
			return TaskDatabase.instance[joyGenerator];
		}
	}
	public int JoyNeeded { get; private set; }

	public int TreeLevel { get; private set; }
	public int JoyCurrent
	{
		get
		{
			return Player.Items.ItemCount(joyItem);
		}
	}
	public bool RewardReady
	{
		get
		{
			// A JoyNeeded of 0 means no threshold has been computed yet, so no reward is ready.
			return JoyCurrent >= JoyNeeded && JoyNeeded > 0;
		}
	}
	public float CompletePercentage
	{
		get
		{
			return (float)JoyCurrent / JoyNeeded;
		}
	}
	protected override void Init()
	{
		base.Init();

		JoyItem = ItemDatabase.instance[joyItem];

		Player.Items.ItemsUpdatedEvent += OnItemsChanged;

		var s = GetData<ComponentMapObjectData>();
		s.OnSelectFirst += OnTap;
		s.IsDraggable = false;
	}

	private bool OnTap(bool _b)
	{
		return TryTakeReward();
	}

	public override void Destroy(bool _isClearing = false, bool _removeViewObject = true)
	{
		Player.Items.ItemsUpdatedEvent -= OnItemsChanged;
		base.Destroy(_isClearing, _removeViewObject);
	}

	public override void Start()
	{
		base.Start();

		// A loaded threshold is kept; only a missing or zero value is recomputed from the current
		// player level.
		if (JoyNeeded <= 0)
			UpdateJoyReward();
	}

	private void OnItemsChanged(int _pId, int _pCount)
	{
		if (_pId != joyItem)
			return;

		if (_pCount <= 0)
			return;

		var _after = JoyCurrent;

		// Only a gain that crosses the threshold counts. For example, with 90 needed, going from
		// 85 to 95 passes, but going from 95 to 105 does not.
		if (_after >= JoyNeeded && (_after - _pCount) < JoyNeeded)
		{
			// Наградили только что
			GUIManager.Instance.CallInQueue(() =>
			{
				// This is re-checked when the queue runs, because the reward may have been taken
				// in the meantime.
				if (RewardReady)
				{
					GameCamera.instance.ShowObject(ViewObjectTransform);
				}
			});

			OnRewardReady.Execute();
		}
	}

	public void UpdateJoyReward()
	{
		JoyNeeded = joyNeeded.EvaluateToInt(new Expression.Arg("L", Player.level));
		OnRequrementsUpdated.Execute();
	}

	public bool TryTakeReward()
	{
		if (JoyCurrent < JoyNeeded)
			return false;

		// The quest is added before the space check so its rewards can be read; on rejection it
		// is cancelled.
		var _quest = Player.Tasks.AddQuest(JoyGenerator);
		var _items = _quest.rewards.ToItems();

		if (!Player.Items.CanAddItems(_items, ProcessMethod.Reject))
		{
			Player.Tasks.QuestCancel(_quest);
			UIExtendStorageInterface.Show();
			return false;
		}

		// This is raised before any item changes, so the view can start delaying effects and
		// record the level before it is incremented.
		OnBeforeRewardCollected.Execute();

		// All joy is spent, including any surplus above JoyNeeded.
		Player.Items.RemoveItem(joyItem, JoyCurrent);
		Player.Tasks.QuestComplete(_quest);

		// NoCheck is used because space was already verified with Reject above.
		Player.Items.AddItems(_items, ViewGameObject, Mimenia.SDK.Items.ProcessMethod.NoCheck, DisplayType.Drop);

		TreeLevel++;

		OnRewardCollected.Execute();
		UpdateJoyReward();

		return true;
	}

	public override JsonObject Serialize()
	{
		JsonObject _data = base.Serialize();

		_data["jn"] = JoyNeeded;
		_data["lv"] = TreeLevel;

		return _data;
	}

	public override void Deserialize(JsonObject _data)
	{
		base.Deserialize(_data);

		// A missing key gives 0, which makes Start compute the threshold.
		JoyNeeded = JSONHelper.Get(_data, "jn", 0);
		TreeLevel = JSONHelper.Get(_data, "lv", 0);

	}
}
