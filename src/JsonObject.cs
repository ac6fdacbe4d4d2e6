using System;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// A saved object: values by key, written out as JSON text.
/// </summary>
public class JsonObject : Dictionary<string, object>
{
	public T Get<T>(string _key)
	{
		return Get(_key, default(T));
	}

	/// <summary>
	/// The default when the key is absent; numbers convert, so an int saved is read back as a long.
	/// </summary>
	public T Get<T>(string _key, T _default)
	{
		object value;
		if (!TryGetValue(_key, out value) || value == null)
			return _default;
		if (value is T)
			return (T)value;
		return (T)Convert.ChangeType(value, typeof(T));
	}

	public override string ToString()
	{
		return JsonSerializer.Serialize(this);
	}
}
