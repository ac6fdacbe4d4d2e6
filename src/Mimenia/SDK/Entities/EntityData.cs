using System;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
	[Serializable]
	public class EntityData
	{
		public int id;
		public string name;
		public EntityCategory Category;
		/// <summary>
		/// The view.
		/// </summary>
		public GameObject prefab;
	}
}
