using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// A hint naming an item or an entity.
	/// </summary>
	public class UIItemHInt : WindowBase
	{
		[SerializeField]
		private Text nameText;

		public void Init(Item _item)
		{
			nameText.text = _item.name;
			Open();
		}

		public void Init(EntityData _entity)
		{
			nameText.text = _entity.name;
			Open();
		}
	}
}
