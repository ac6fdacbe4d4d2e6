using System;

/// <summary>
/// Inspector metadata: an argument that the field's expression may use.
/// </summary>
public class ExpressionArgumentAttribute : Attribute
{
	public string name;
	public double defaultValue;
	public string description;

	public ExpressionArgumentAttribute(string _name, double _defaultValue, string _description)
	{
		name = _name;
		defaultValue = _defaultValue;
		description = _description;
	}
}
