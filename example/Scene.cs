using Mimenia.SDK;
using Mimenia.SDK.Displays;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Fences;
using Mimenia.SDK.GameMap;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that the game's Unity scene would hold.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		new GameObject("Main Camera").AddComponent<Camera>().gameObject.AddComponent<GameCamera>();
		// A tap on the map goes to what is clickable there.
		Engine.WorldTap = _object =>
		{
			foreach (var clickable in _object.GetComponents<IClickable>())
				clickable.OnTap();
		};
		new GameObject("Map").AddComponent<MapSimple>().gameObject.AddComponent<HouseFenceBuilder>();
		var gui = Engine.New<GUIManager>("GUI");
		var backdrop = new GameObject("WindowBackground");
		backdrop.transform.SetParent(gui.transform);
		var fade = backdrop.AddComponent<TweenAlpha>();
		fade.from = 0;
		fade.enabled = false;
		backdrop.AddComponent<WindowBackground>().GetComponent<Image>().enabled = false;
		// Windows with settings of their own; the others GUIManager makes bare when asked.
		Window<UIItemHInt>(gui);
		Window<UITapJoy>(gui);
		Window<UIVoteInterface>(gui);
		Window<UIReceipeHint>(gui);
		Engine.New<UIMainInterface>("MainInterface").transform.SetParent(gui.transform);
		Engine.New<SoaringText>("SoaringText").transform.SetParent(gui.transform);
		Engine.New<BuyableClickersManager>("Pasture").Areas = new[] { new Bounds(Vector3.zero, new Vector3(10, 2, 10)) };
		Engine.New<EntityController>("EntityController");
		Engine.New<FestivalManager>("FestivalManager");
		var desk = Engine.New<DeskShipController>("Desk");
		desk.FirstReward.Add(new Item(ItemDatabase.instance.coinsId, 50));
		desk.Chest.gameObject.SetActive(false);
	}

	static void Window<T>(GUIManager _gui) where T : WindowBase
	{
		Engine.New<T>(typeof(T).Name, false).transform.SetParent(_gui.transform);
	}
}
