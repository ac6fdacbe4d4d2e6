using System;
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;

public class Player
{
	public static Player Current;
	/// <summary>
	/// The player and whether this was the first load.
	/// </summary>
	public static event Action<Player, bool> OnAfterLoaded;

	public int level = 1;
	public PlayerItems Items = new PlayerItems();
	public PlayerTasks Tasks;
	public bool Loaded { get; private set; }

	public Player()
	{
		Tasks = new PlayerTasks(Items);
	}

	public void SetLoaded(bool _firstLoad)
	{
		Loaded = true;
		OnAfterLoaded.Execute(this, _firstLoad);
	}
}
