/*
 * Entity definitions, loaded once on first use from the EntityDatabase text resource. The indexer
 * finds by id, giving null for an unknown id and the first match for duplicates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
	[Serializable]
	public class EntityDatabase
	{
		private static EntityDatabase loaded;

		public List<EntityData> entities = new List<EntityData>();

		public static EntityDatabase instance
		{
			get
			{
				if (loaded == null)
					loaded = JsonUtility.FromJson<EntityDatabase>(Resources.Load<TextAsset>("EntityDatabase").text);
				return loaded;
			}
		}

		public EntityData this[int _id]
		{
			get { return entities.Find(_entity => _entity.id == _id); }
		}
	}
}
