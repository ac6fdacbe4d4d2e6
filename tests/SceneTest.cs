using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using UnityEngine;
using Xunit;

// The game keeps static singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new scene, as the example host builds it.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Scene.Build();
	}

	protected static EntityController Controller
	{
		get { return GameObject.Find("EntityController").GetComponent<EntityController>(); }
	}

	protected static PlayerItems Items
	{
		get { return Player.Current.Items; }
	}

	/// <summary>
	/// An entity made from its shipped prefab, Entities/_prefab, and its data in the database, as the host
	/// makes one.
	/// </summary>
	protected static T Create<T>(string _prefab, int _id, JsonObject _save = null) where T : EntityBase
	{
		return Controller.Create(Resources.Load<GameObject>("Entities/" + _prefab).GetComponent<T>(), EntityDatabase.instance[_id], _save);
	}

	/// <summary>
	/// The component T of the part of _root named _name.
	/// </summary>
	protected static T Part<T>(Component _root, string _name)
	{
		foreach (var part in _root.GetComponentsInChildren<Transform>(true))
			if (part.name == _name)
				return part.GetComponent<T>();
		return default(T);
	}
}
