/// <summary>
/// Reads a key from a JsonObject, falling back to a default.
/// </summary>
public static class JSONHelper
{
	public static T Get<T>(JsonObject _data, string _key, T _default)
	{
		return _data.Get(_key, _default);
	}
}
