/*
 * Port that asks for a fixed number of item requests, sends a ship once all are complete and pays
 * rewards when it comes back. Init's tap handler routes a tap to the level hint, reward
 * collection, the "ship back" text or the speed-up window. SendShip stores an absolute arrival
 * time from a cooldown that grows with SendCount. A per-second coroutine on the view then summons
 * the ship, and SpeedUp skips the wait. ShipReturn clears isCollected so TakeRewards can pay
 * again, and after paying, new requests are generated two seconds later. Requests, send count and
 * arrival time are saved under "r", "s" and "a".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mimenia.SDK.Displays;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins.PushNotifications;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Tools.Extensions;
using Mimenia.SDK.Items;
using UnityEngine;
#pragma warning disable 67 //Подавление ошибок об использовании событий

[RequireComponent(typeof(ComponentMapObject))]
public class EntityPort : EntityBase, ISender
{
	public int Level = 1;
	[SerializeField] private ItemLight[] _price = new ItemLight[0];

	private Item[] price;
	public Item[] Price
	{
		get
		{
			// The Item array is built from _price on first read and cached, so later edits to
			// _price are not seen.
			if (price == null)
			{
				price = new Item[_price.Length];
				for (int i = _price.Length - 1; i >= 0; i--)
					price[i] = _price[i].AsItem;
			}
			
			return price;
		}
	}
	public int BoxCount = 3;

	[SerializeField]
	[Header("Tasks")]
	[Id(typeof(TaskDatabase))]
	private int requestGenerator;
	public TaskData RequestGenerator
	{
		get { return TaskDatabase.instance[requestGenerator]; }
	}
	public Request[] Requests = new Request[0];

	[NonSerialized] public int SendCount;
	[SerializeField]
	[ExpressionArgument("C", 0d, "Суммарное количество отправленных кораблей")]
	private Expression cooldown = new Expression("min( 60 + C * 60, 18000)");
	public int Cooldown
	{
		// SendShip increments SendCount before reading this, so the first send waits 120 seconds,
		// not 60.
		get { return cooldown.EvaluateToInt(new Expression.Arg("C", SendCount)); }
	}

	[NonSerialized] public long NextArriveTime;
	public int SecondsTillArrival
	{
		// Returns 0 when no arrival is pending or it has passed; NextArriveTime 1000 at time 970
		// gives 30.
		get { return NextArriveTime > 0 ? Mathf.Max(0, (int)(NextArriveTime - Clocks.time)) : 0; }
		
	}
	public FlyingShip Ship { get; private set; }
	private bool _isFirst;
	private bool isCollected;
	public bool IsAvailible { get { return Level <= Player.level; } }

	public event Action OnUnlocked;
	public event Action OnGenerate;
	public event Action<Request> OnRequestComplete;
	public event Action OnShipSend;
	public event Action OnGotReward;

	protected override void Init()
	{
		base.Init();

		var map = GetData<ComponentMapObjectData>();
		map.IsDraggable = false;
		map.OnSelectFirst += _b =>
		 	{
				if (Level > Player.level)
				{
					SoaringText.instance.Init(Level, 1);
					return false;
				}
				// With the ship docked, rewards are collected on the first run or when every
				// request is done. The desk reward runs only if TakeRewards paid.
				if (Ship.available)
				{
					if ( _isFirst || IsAllCompleted())
					{
						if (TakeRewards())
							DeskShipController.Instance.TakeReward();
						return true;
					}
					return false;
				}
				// The ship is away: a negative or past arrival time shows the "ship_back" text,
				// and a future one opens the speed-up window.
				if (NextArriveTime < 0 || NextArriveTime < Clocks.time)
				{
					SoaringText.instance.Init(Language.Get("ship_back"));
				} else
				{
					GUIManager.Instance.OpenWindow<UISpeedUpShip>();
				}
				return true;
		 	};
	}

	public bool HaveCompleteQuests()
	{
		foreach (var r in Requests)
			if (r.IsComplete)
				return true;

		return false;
	}

	public bool TakeRewards()
	{
		// Guards against paying twice; ShipReturn clears the flag. It is set only once the rewards
		// fit the storage.
		if (isCollected)
			return false;
		List<Item> items = new List<Item>();
		if (_isFirst)
		{
			// On the first run the desk's first reward replaces all request rewards.
			items.AddRange(DeskShipController.Instance.FirstReward);
		}
		else
		{
			foreach (var r in Requests)
				PlayerItems.AddItemsToListWithoutDuplicates(r.Rewards, items);
		}
		
		
		// When the items don't fit, the storage prompt opens and both flags stay unchanged, so a
		// later tap can retry.
		if (!Player.Items.CanAddItems(items, ProcessMethod.Reject))
		{
			UIExtendStorageInterface.Show();
			return false;
		}
		isCollected = true;
		_isFirst = false;

		// Experience from all requests is summed into one item. It is added after the capacity
		// check and is not part of it.
		Item exp = new Item(Player.Items.Experience.id, 0);
		foreach (var r in Requests)
			if (r != null)
				exp += r.ExpReward;

		items.Add(exp);
		Player.Items.AddItems(items, DeskShipController.Instance.Chest.gameObject, ProcessMethod.NoCheck, DisplayType.Drop);
		// New requests appear two seconds after payment, followed by OnGotReward.
		DeskShipController.Instance.StartCoroutine(WaitAndGenerate());
		return true;
	}

	IEnumerator WaitAndGenerate()
	{
		yield return new WaitForSeconds(2);
		Generate();
		OnGotReward.Execute();
	}

	public override void Destroy(bool _isClearing = false, bool _removeViewObject = true)
	{
		base.Destroy(_isClearing, _removeViewObject);
	}

	/// <summary>
	/// Обязательно для вызова при первом запуске
	/// </summary>
	public void ForceStart()
	{
		Ship.StartShip();
		// Sets the first-run flag so the first collection pays the desk's first reward. Each call
		// adds another onReturn handler.
		_isFirst = true; 
		Ship.onReturn += () => DeskShipController.Instance.ShowReward();
	}

	private bool IsAllCompleted()
	{
		// An empty request list counts as all completed.
		foreach (var request in Requests)
		{
			if (!request.IsComplete)
				return false;
		}
		return true;
	}

	public void Generate()
	{
		if (!IsAvailible) return;
		// Arrival time returns to 0 so SendShip is allowed again. Each new request registers its
		// own quest in the player's tasks.
		NextArriveTime = 0;
		Requests = new Request[BoxCount];
		for (int i = 0; i < Requests.Length; i++)
		{
			QuestInfo q = Player.Tasks.AddQuest(RequestGenerator);
			Requests[i] = new Request(q);
		}
		OnGenerate.Execute();
	}

	public bool TrySendShip()
	{
		foreach (var request in Requests)
		{
			if (!request.IsComplete)
				return false;
		}
		return SendShip();
	}

	private bool SendShip()
	{
		// A positive arrival time means a trip has been started and no new requests have been
		// generated since, so a second send is refused.
		if (NextArriveTime > 0)
			return false;

		SendCount++;
		NextArriveTime = Clocks.time + Cooldown;
		Ship.ReturnTime = NextArriveTime;
		Ship.Send();
		OnShipSend.Execute();
		
		StartWaitTimer();
		return true;
	}

	public bool SpeedUp()
	{
		if (SecondsTillArrival <= 0)
			return false;
		// Arrival moves to now and the ship returns early via ShipReturn. The wait timer stops so
		// Summon is not also called.
		NextArriveTime = Clocks.time;
		if (Ship != null)
			Ship.SpeedUp(ShipReturn);
		StopWaitTimer();
		return true;
	}

	private void StopWaitTimer()
	{
		if (waitRoutine != null && ViewObject != null)
			ViewObject.StopCoroutine(waitRoutine);

		waitRoutine = null;
	}

	/// <summary>
	/// Запускает на эвьюшке корутину с ожиданием
	/// </summary>
	private void StartWaitTimer()
	{
		if (ViewObject == null)
			return;
		// Restarting replaces any running wait, so only one coroutine polls.
		if (waitRoutine != null)
			ViewObject.StopCoroutine(waitRoutine);

		waitRoutine = ViewObject.StartCoroutine(RWaitForTime());
	}

	private Coroutine waitRoutine;
	private IEnumerator RWaitForTime()
	{
		yield return null;

		var waiter = new WaitForSeconds(1);
		// Polls once per second until the clock reaches the arrival time, then summons the ship
		// with ShipReturn as its callback.
		while (Clocks.time < NextArriveTime)
		{
			yield return waiter;
		}
		waitRoutine = null;

		Ship.Summon(ShipReturn);
	}

	protected override void OnViewEnable()
	{
		base.OnViewEnable();

		Ship = ViewObject.GetComponentInChildren<FlyingShip>();

		if (IsAvailible)
		{
			// A past arrival time, including 0 right after Generate, brings the ship back at once;
			// otherwise the wait resumes.
			if (Clocks.time > NextArriveTime)
			{
				Ship.SpeedUp(ShipReturn);
			}
			else
			{
				StartWaitTimer();
			}
		}
	}

	public Action OnShipReturn;
	
	public void ShipReturn()
	{
		isCollected = false;
		if (OnShipReturn != null)
			OnShipReturn();

		// The reward view opens on return only when the ship instance is available and every
		// request is complete.
		if (FlyingShip.instance.available && IsAllCompleted())
		{
			DeskShipController.Instance.ShowReward();
		}
	}

	protected override void OnViewDisable()
	{
		Ship = null;
		StopWaitTimer();
	}

	public override JsonObject Serialize()
	{
		JsonObject json = base.Serialize();

		JsonArray jArr = new JsonArray(Requests.Length);
		foreach (Request request in Requests)
			jArr.Add(request.Serialize());
		json["r"] = jArr;
		json["s"] = SendCount;

		// "a" is omitted when no trip is pending, and Deserialize then reads 0.
		if (NextArriveTime > 0)
			json["a"] = NextArriveTime;

		return json;
	}

	public override void Deserialize(JsonObject _data)
	{
		base.Deserialize(_data);

		NextArriveTime = _data.Get("a", 0L);
		SendCount = _data.Get("s", 0);
		JsonArray jArr = _data.Get<JsonArray>("r");
		if (jArr != null)
		{
			Requests = new Request[jArr.Count];
			for (int i = jArr.Count - 1; i >= 0; i--)
				Requests[i] = new Request( (JsonObject)jArr[i]);
		}
		else
		{
			Requests = new Request[0];
			// With no saved requests a fresh set is generated, which also zeroes the arrival time
			// just read.
			Generate();
		}
	}

	private static Vehicle.EventHandler vc;

	public Message PushMessage()
	{
		int arriveTime = SecondsTillArrival;
		// A push notification is built only when an arrival is still ahead.
		if (arriveTime > 0)
			return new Message("port", arriveTime, "NOTIF_PORT");
		return null;
	}




	/// <summary>
	/// One port request: the single item to deliver, a completion flag, and its rewards with
	/// experience split out.
	/// </summary>
	public class Request : ISerializable<JsonObject>
	{
		public Item Item;
		public bool IsComplete = false;
		public short ExpReward = 0;
		public Item[] Rewards;

		public Request(QuestInfo _quest)
		{
			if (_quest.tasks.Count > 1)
			{
				Debug.LogWarning("Train got a task with " + _quest.tasks.Count + " requests. Only first item saved.");
			}
			// Only the first task's item is kept.
			Item = _quest.tasks.First().Item;
			List<Item> nonExpRewards = new List<Item>(_quest.rewards.Count);
			foreach (QuestReward reward in _quest.rewards)
			{
				if (reward.Item.id == ItemDatabase.instance.expId)
					ExpReward = (short)reward.itemCount;
				else
					nonExpRewards.Add(reward.Item);
			}
			Rewards = nonExpRewards.ToArray();
		}

		public Request(JsonObject _data)
		{
			Deserialize(_data);
		}

		public JsonObject Serialize()
		{
			JsonObject json = new JsonObject();
			json["i"] = Item.Serialize();

			// "c" is written only when true; Deserialize defaults it to false.
			if (IsComplete)
				json["c"] = true;

			json["e"] = ExpReward;

			JsonArray rewardsArr = new JsonArray(Rewards.Length);
			for (int i=0; i<Rewards.Length; i++)
			{
				rewardsArr.Add(Rewards[i].Serialize());
			}
			json["r"] = rewardsArr;

			return json;
		}

		public void Deserialize(JsonObject _data)
		{
			Item = new Item(_data.Get<JsonObject>("i"));
			IsComplete = _data.Get("c", false);
			ExpReward = _data.Get("e", (short)0);

			JsonArray rewardsArr = _data.Get<JsonArray>("r");
			if (rewardsArr != null)
			{
				Rewards = new Item[rewardsArr.Count];
				for (int i = rewardsArr.Count - 1; i >= 0; i--)
					Rewards[i] = new Item((JsonObject)rewardsArr[i]);
			} else
			{
				// A missing rewards array leaves an empty one instead of null.
				Rewards = new Item[0];
			}
		}


	}
}
#pragma warning restore 67
