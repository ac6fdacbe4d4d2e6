using System;
using Pathfinding;

namespace Mimenia.SDK.Fences
{
	/// <summary>
	/// The grid tile that a fence stands on.
	/// </summary>
	[Serializable]
	public class FenceTile
	{
		public GraphNode Node;
	}
}
