/*
 * Loads the price sprite named after the enum value from the Prices folder.
 */
using UnityEngine;

namespace Mimenia.SDK
{
	public static class ShopWindow
	{
		public static Sprite GetPriceSprite(SpritesEnum _sprite)
		{
			return Resources.Load<Sprite>("Prices/" + _sprite);
		}
	}
}
