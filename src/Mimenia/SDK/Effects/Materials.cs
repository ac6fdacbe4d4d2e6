/*
 * Loads the material named after the type from the Materials resource folder.
 */
using UnityEngine;

namespace Mimenia.SDK.Effects
{
	public static class Materials
	{
		public static Material Get(MaterialType _type)
		{
			return Resources.Load<Material>("Materials/" + _type);
		}
	}
}
