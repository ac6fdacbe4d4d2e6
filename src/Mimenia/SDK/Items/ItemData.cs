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
	}
}
