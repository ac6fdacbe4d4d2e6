using System;
using NCalc;

/// <summary>
/// A formula set in the inspector: numbers, named arguments, + - * /, brackets, min and max.
/// </summary>
[Serializable]
public class Expression
{
	public class Arg
	{
		public string name;
		public double value;

		public Arg(string _name, double _value)
		{
			name = _name;
			value = _value;
		}
	}

	public string text;

	public Expression(string _text)
	{
		text = _text;
	}

	public int EvaluateToInt(params Arg[] _args)
	{
		var expression = new NCalc.Expression(text, ExpressionOptions.IgnoreCaseAtBuiltInFunctions);
		foreach (var arg in _args)
			expression.Parameters[arg.name] = arg.value;
		return Convert.ToInt32(expression.Evaluate());
	}
}
