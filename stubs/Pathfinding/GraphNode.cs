// Replacement for the pathfinding plug-in's graph node, written from the game's calls: a node and its
// position on the grid.
using UnityEngine;

namespace Pathfinding
{
	public class GraphNode
	{
		public Int3 position;
	}

	public struct Int3
	{
		public int x, y, z;

		public static explicit operator Vector3(Int3 _position) { return new Vector3(_position.x, _position.y, _position.z); }
	}
}
