using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// A hint naming what a recipe makes.
	/// </summary>
	public class UIReceipeHint : WindowBase
	{
		[SerializeField]
		private Text nameText;

		public void Init(ItemCraftData _recipe)
		{
			nameText.text = _recipe.Result.name;
			Open();
		}
	}
}
