using System;

/// <summary>
/// Inspector metadata: an argument that the field's expression may use.
/// </summary>
public class ExpressionArgumentAttribute : Attribute
{
	public ExpressionArgumentAttribute(string _name, double _defaultValue, string _description)
	{
	}
}
