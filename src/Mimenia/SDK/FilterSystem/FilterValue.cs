using System;

namespace Mimenia.SDK.FilterSystem
{
	/// <summary>
	/// A named value of an entity's data.
	/// </summary>
	[Serializable]
	public class FilterValue
	{
		public string key;
		public int value;
	}
}
