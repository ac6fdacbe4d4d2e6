/*
 * Covers the port entity and its ship. Started creates port 2, forces it to start, waits, taps its
 * view and waits again; that tap pays a first reward of 50 coins. The ship sails only once all
 * three requests are complete. It returns in 120 seconds with their rewards, or at once through a
 * speed-up, after which the next voyage takes 180 seconds.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class PortTests : SceneTest
{
	EntityPort Started()
	{
		var port = Create<EntityPort>("Port", 2);
		port.ForceStart();
		Wait(2.5f);
		Tap(port.ViewObject);
		Wait(2);
		return port;
	}

	static int Coins
	{
		get { return Items.ItemCount(ItemDatabase.instance.coinsId); }
	}

	[Fact]
	public void ShipSailsWithTheCompletedRequestsAndComesBackWithTheirRewards()
	{
		var port = Started();
		Assert.Equal(50, Coins);
		Assert.Equal(3, port.Requests.Length);
		Assert.False(port.TrySendShip());
		foreach (var request in port.Requests)
			request.IsComplete = true;
		Assert.True(port.TrySendShip());
		Assert.False(port.TrySendShip());
		Assert.Equal(120, port.SecondsTillArrival);
		// While the ship sails, the port offers a push message with id port and saves its arrival
		// time under "a".
		Assert.Equal("port", port.PushMessage().id);
		Assert.Equal(port.NextArriveTime, port.Serialize().Get<long>("a"));
		Tap(port.ViewObject);
		Assert.True(GUIManager.Instance.GetWindow<UISpeedUpShip>().IsOpen);
		GUIManager.Instance.CloseAllWindows(true);

		// 123 seconds passes the 120 of the voyage, so the ship is back and the push message is
		// gone.
		Wait(123);
		Assert.True(port.Ship.available);
		Assert.Null(port.PushMessage());
		Tap(port.ViewObject);
		// Collecting raises coins from 50 to 140, 90 of them from the requests, and adds 15
		// experience. A second tap pays nothing.
		Assert.Equal(140, Coins);
		Assert.Equal(15, Items.ItemCount(ItemDatabase.instance.expId));
		Tap(port.ViewObject);
		Assert.Equal(140, Coins);
		Wait(2);
		// Two seconds later the requests are fresh and the save has no arrival time.
		Assert.False(port.Requests[0].IsComplete);
		Assert.False(port.Serialize().ContainsKey("a"));
	}

	[Fact]
	public void SpeedUpBringsTheShipAtOnceAndTheNextVoyageTakesLonger()
	{
		var port = Started();
		foreach (var request in port.Requests)
			request.IsComplete = true;
		port.TrySendShip();
		Assert.True(port.SpeedUp());
		Assert.Equal(0, port.SecondsTillArrival);
		Wait(2.5f);
		Tap(port.ViewObject);
		Wait(2);
		foreach (var request in port.Requests)
			request.IsComplete = true;
		port.TrySendShip();
		Assert.Equal(180, port.SecondsTillArrival);
	}

	[Fact]
	public void FullStoragePaysNothingAndALockedPortOnlyTellsItsLevel()
	{
		// With no storage room, the 50 first-reward coins, now joined by one of item 13, are held
		// back and the storage window opens. Room for 1 lets the next tap pay them.
		Items.StorageCapacity = 0;
		DeskShipController.Instance.FirstReward.Add(new Mimenia.SDK.Items.Item(13, 1));
		var port = Started();
		Assert.Equal(0, Coins);
		Assert.True(GUIManager.Instance.GetWindow<UIExtendStorageInterface>().IsOpen);
		Items.StorageCapacity = 1;
		Tap(port.ViewObject);
		Assert.Equal(50, Coins);

		// A prefab copy set to level 3 gives a port with no requests while the player is below
		// level 3, and a tap only shows the needed level. At player level 3 it gives three
		// requests.
		var prefab = Object.Instantiate(Resources.Load<GameObject>("Entities/Port").GetComponent<EntityPort>());
		prefab.Level = 3;
		var locked = Controller.Create(prefab, EntityDatabase.instance[2], new JsonObject());
		Assert.Empty(locked.Requests);
		Tap(locked.ViewObject);
		Assert.Equal("Level 3 needed", GameObject.Find("SoaringText").GetComponentInChildren<Text>().text);
		Player.Current.level = 3;
		Assert.Equal(3, Controller.Create(prefab, EntityDatabase.instance[2], new JsonObject()).Requests.Length);
	}
}
