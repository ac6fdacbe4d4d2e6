/*
 * A map object's size, its clickable and dynamic flags, and its object.
 */
using UnityEngine;

namespace Mimenia.SDK.GameMap
{
	public interface IMapObject
	{
		Vector3 Size { get; }
		bool IsClickable { get; }
		bool IsDynamic { get; }
		GameObject gameObject { get; }
		Transform transform { get; }
	}
}
