using UnityEngine;

namespace Mimenia.SDK.Entities
{
	/// <summary>
	/// The game's start for the map: it makes the player and the entities.
	/// </summary>
	public class EntityController : MonoBehaviour
	{
		public Player Player { get; private set; }

		private bool loadedFromSave;

		void Awake()
		{
			Player = new Player();
			Player.Current = Player;
		}

		/// <summary>
		/// Once the scene's entities are made, the player is loaded.
		/// </summary>
		void Start()
		{
			Player.SetLoaded(!loadedFromSave);
		}

		/// <summary>
		/// Copies the entity prefab, an inactive object holding the entity with its settings, and makes
		/// its view.
		/// </summary>
		public T Create<T>(T _prefab, EntityData _data, JsonObject _save = null) where T : EntityBase
		{
			T entity = Instantiate(_prefab);
			entity.EntityData = _data;
			entity.Controller = this;
			entity.gameObject.SetActive(true);
			if (_save != null)
			{
				entity.Deserialize(_save);
				loadedFromSave = true;
			}
			entity.OnBuilt();
			return entity;
		}
	}
}
