/*
 * Looks up a value in entity data by key; an absent key gives the default.
 */
using Mimenia.SDK.Entities;

namespace Mimenia.SDK.FilterSystem
{
	public static class FilterValues
	{
		public static int GetValue(EntityData _data, string _key, int _default)
		{
			FilterValue found = _data.values.Find(_value => _value.key == _key);
			return found != null ? found.value : _default;
		}
	}
}
