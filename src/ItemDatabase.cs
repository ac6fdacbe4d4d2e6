/*
 * Item definitions, loaded once on first use from the ItemDatabase text resource by JsonUtility,
 * and looked up by id.
 */
using System;
using System.Collections.Generic;
using Mimenia.SDK.Items;
using UnityEngine;

[Serializable]
public class ItemDatabase
{
	private static ItemDatabase loaded;

	public int coinsId;
	public int bankCurrencyId;
	public int expId;
	public List<ItemData> items = new List<ItemData>();

	public static ItemDatabase instance
	{
		get
		{
			if (loaded == null)
				loaded = JsonUtility.FromJson<ItemDatabase>(Resources.Load<TextAsset>("ItemDatabase").text);
			return loaded;
		}
	}

	/// <summary>
	/// Null for an unknown id.
	/// </summary>
	public ItemData this[int _id]
	{
		// A linear search; with duplicate ids, the first in the list wins.
		get { return items.Find(_item => _item.id == _id); }
	}
}
