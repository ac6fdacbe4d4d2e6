// The example host: it plays the engine's part. It builds the scene, then runs C# from the files named on
// its command line, else from standard input, a line at a time, as one script session.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Builds the scene first so script lines can find its objects, then feeds lines to one script
	/// session: the lines of all given files in order, otherwise standard input until it ends.
	/// </summary>
	static void Main(string[] _args)
	{
		Scene.Build();
		var _imports = new List<string> { "System", "System.Collections.Generic", "UnityEngine", "UnityEngine.UI", "UnityEngine.Engine", "Program" };
		// Each namespace declared in the game's assembly is imported once, so scripts can name
		// game types unqualified; types in the global namespace have no namespace and need no
		// import.
		foreach (var _type in typeof(AnimJumping).Assembly.GetTypes())
			if (_type.Namespace != null && !_imports.Contains(_type.Namespace))
				_imports.Add(_type.Namespace);
		var _options = ScriptOptions.Default.AddReferences(typeof(Engine).Assembly, typeof(AnimJumping).Assembly, typeof(Program).Assembly).WithImports(_imports);
		// Running an empty script gives the starting state; every later submission continues from
		// it, so variables and usings carry over between lines.
		var _state = CSharpScript.RunAsync("", _options).Result;
		var _lines = new List<string>();
		// Files are joined into one stream, so a statement may begin in one file and end in the
		// next.
		foreach (var _file in _args)
			_lines.AddRange(File.ReadAllLines(_file));
		if (_args.Length == 0)
			Console.WriteLine("Ready: C# lines, with New, Set, Tap, Press, Release, Drag, Wait and Show.");
		string _code = "";
		// With no files, the loop ends only when ReadLine gives null at the end of input.
		for (int i = 0; _args.Length == 0 || i < _lines.Count; i++)
		{
			string _line = _args.Length > 0 ? _lines[i] : Console.ReadLine();
			if (_line == null)
				break;
			// A statement that goes on over several lines runs once it is whole.
			_code += _line + Environment.NewLine;
			// Parsing as script decides whether the text so far is a whole submission, e.g. "if
			// (x) {" waits for its closing brace. Text still incomplete when input ends never
			// runs.
			if (SyntaxFactory.IsCompleteSubmission(SyntaxFactory.ParseSyntaxTree(_code, ScriptOptionsParse)))
			{
				_state = Run(_state, _code);
				_code = "";
			}
		}
	}

	static readonly CSharpParseOptions ScriptOptionsParse = new CSharpParseOptions(kind: SourceCodeKind.Script);

	static ScriptState<object> Run(ScriptState<object> _state, string _code)
	{
		try
		{
			// The catch predicate keeps runtime exceptions in the new state's Exception instead of
			// throwing, so a failing line is reported and the session goes on.
			var _next = _state.ContinueWithAsync(_code, null, _e => true).Result;
			if (_next.Exception != null)
				Console.WriteLine(_next.Exception.GetBaseException());
			else if (_next.ReturnValue != null)
				Console.WriteLine(_next.ReturnValue);
			return _next;
		}
		catch (CompilationErrorException _e)
		{
			Console.WriteLine(string.Join(Environment.NewLine, _e.Diagnostics));
			// A line that fails to compile leaves the previous state in place.
			return _state;
		}
	}

	/// <summary>
	/// Prints an object's tree: each object's name and active flag, and what its components show.
	/// </summary>
	public static void Show(object _target)
	{
		// Anything other than a Component or a GameObject fails the cast.
		Print(_target is Component ? ((Component)_target).gameObject : (GameObject)_target, "");
	}

	static void Print(GameObject _object, string _indent)
	{
		Console.WriteLine(_indent + _object.name + (_object.activeSelf ? "" : " (inactive)"));
		// Transform is skipped because every object has one.
		foreach (var _component in _object.GetComponents<Component>())
			if (!(_component is Transform))
				Console.WriteLine(_indent + "  - " + Describe(_component) + (_component is Behaviour && !((Behaviour)_component).enabled ? " (disabled)" : ""));
		for (int i = 0; i < _object.transform.childCount; i++)
			Print(_object.transform.GetChild(i).gameObject, _indent + "  ");
	}

	/// <summary>
	/// Checks run in order and the first match wins; any other component prints its type name
	/// alone. An Animator prints its state, then the parameters whose value is true, e.g. "Animator
	/// Idle [Run]".
	/// </summary>
	static string Describe(Component _component)
	{
		if (_component is Text)
			return "Text \"" + ((Text)_component).text + "\" " + ((Text)_component).color;
		if (_component is Image)
		{
			var _image = (Image)_component;
			// The colour is printed only when it is partly transparent.
			return "Image " + (_image.sprite ? _image.sprite.name : "no sprite") + (_image.material ? " " + _image.material.name : "") + (_image.color.a < 1 ? " " + _image.color : "");
		}
		if (_component is Mimenia.SDK.GUI.WindowBase)
			return _component.GetType().Name + (((Mimenia.SDK.GUI.WindowBase)_component).IsOpen ? " open" : " closed");
		if (_component is Slider)
			return _component.GetType().Name + " " + ((Slider)_component).value;
		if (_component is SpriteRenderer)
			return "SpriteRenderer " + (((SpriteRenderer)_component).sprite ? ((SpriteRenderer)_component).sprite.name : "no sprite");
		if (_component is ParticleSystem)
			return "ParticleSystem" + (((ParticleSystem)_component).isPlaying ? " playing" : "");
		if (_component is Animator)
		{
			var _animator = (Animator)_component;
			var _set = new List<string>();
			foreach (var _parameter in _animator.parameters)
				if (_parameter.Value)
					_set.Add(_parameter.Key);
			return "Animator " + _animator.state + (_set.Count > 0 ? " [" + string.Join(", ", _set) + "]" : "");
		}
		return _component.GetType().Name;
	}
}
