using System;
using UnityEngine;

namespace Mimenia.SDK.Items
{
	[Serializable]
	public class ItemData
	{
		public int id;
		public string name;
		public Sprite icon;
		public int BasicPrice;
		/// <summary>
		/// Whether it takes room in the storage: coins, gems, experience and joy do not.
		/// </summary>
		public bool Stored = true;
	}
}
