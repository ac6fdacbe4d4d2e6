/*
 * A list of JSON values, made with a starting capacity.
 */
using System.Collections.Generic;

public class JsonArray : List<object>
{
	public JsonArray(int _capacity) : base(_capacity)
	{
	}
}
