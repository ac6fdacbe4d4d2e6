/*
 * Icon names, each loaded as a sprite from the Icons resource folder.
 */
using UnityEngine;

namespace Mimenia.SDK.Tools
{
	public enum Icons
	{
	}

	public static class IconsExtensions
	{
		public static Sprite GetSprite(this Icons _icon)
		{
			return Resources.Load<Sprite>("Icons/" + _icon);
		}
	}
}
