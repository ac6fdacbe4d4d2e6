using System;

/// <summary>
/// Inspector metadata: the field holds an id from that database.
/// </summary>
public class IdAttribute : Attribute
{
	public IdAttribute(Type _database)
	{
	}
}
