// Replacement for the PoolManager plug-in, written from the game's calls: named pools that keep despawned
// copies of a prefab inactive and hand them out again.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static readonly SpawnPools Pools = new SpawnPools();
}

public class SpawnPools : Dictionary<string, SpawnPool>
{
	public SpawnPool Create(string _name)
	{
		var _pool = new GameObject(_name).AddComponent<SpawnPool>();
		this[_name] = _pool;
		return _pool;
	}
}

public class PrefabPool
{
	public Transform prefab;
	public int preloadAmount;
	internal List<Transform> despawned = new List<Transform>();

	public PrefabPool(Transform _prefab) { prefab = _prefab; }
}

public class SpawnPool : MonoBehaviour
{
	public bool dontReparent;
	/// <summary>
	/// By prefab name.
	/// </summary>
	public Dictionary<string, PrefabPool> prefabPools = new Dictionary<string, PrefabPool>();
	Dictionary<Transform, PrefabPool> spawned = new Dictionary<Transform, PrefabPool>();

	public void CreatePrefabPool(PrefabPool _pool)
	{
		prefabPools[_pool.prefab.name] = _pool;
		for (int i = 0; i < _pool.preloadAmount; i++)
			_pool.despawned.Add(Make(_pool));
	}

	Transform Make(PrefabPool _pool)
	{
		Transform _copy = Instantiate(_pool.prefab);
		_copy.gameObject.SetActive(false);
		if (!dontReparent)
			_copy.SetParent(transform);
		spawned[_copy] = _pool;
		return _copy;
	}

	/// <summary>
	/// Reuses a despawned copy, or makes one, and activates it.
	/// </summary>
	public Transform Spawn(Transform _prefab, Vector3 _position, Quaternion _rotation)
	{
		PrefabPool _pool;
		if (!prefabPools.TryGetValue(_prefab.name, out _pool))
			CreatePrefabPool(_pool = new PrefabPool(_prefab));
		Transform _copy;
		if (_pool.despawned.Count > 0)
		{
			_copy = _pool.despawned[_pool.despawned.Count - 1];
			_pool.despawned.Remove(_copy);
		}
		else
			_copy = Make(_pool);
		_copy.position = _position;
		_copy.rotation = _rotation;
		_copy.gameObject.SetActive(true);
		return _copy;
	}

	public void Despawn(Transform _instance, Transform _parent)
	{
		_instance.gameObject.SetActive(false);
		_instance.SetParent(_parent);
		PrefabPool _pool;
		if (spawned.TryGetValue(_instance, out _pool))
			_pool.despawned.Add(_instance);
	}

	void OnDestroy()
	{
		SpawnPool _pool;
		if (PoolManager.Pools.TryGetValue(name, out _pool) && _pool == this)
			PoolManager.Pools.Remove(name);
	}
}
