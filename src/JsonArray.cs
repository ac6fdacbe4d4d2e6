using System.Collections.Generic;
using System.Text.Json;

public class JsonArray : List<object>
{
	public JsonArray(int _capacity) : base(_capacity)
	{
	}

	public override string ToString()
	{
		return JsonSerializer.Serialize(this);
	}
}
