/*
 * One entity definition: its id, name, category, view prefab and keyed values, read by
 * FilterValues.GetValue.
 */
using System;
using System.Collections.Generic;
using Mimenia.SDK.FilterSystem;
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
		public List<FilterValue> values = new List<FilterValue>();
	}
}
