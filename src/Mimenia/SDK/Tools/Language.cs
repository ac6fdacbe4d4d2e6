using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Mimenia.SDK.Tools
{
	public static class Language
	{
		private static Dictionary<string, string> texts;

		/// <summary>
		/// The text for the key, or the key when there is none.
		/// </summary>
		public static string Get(string _key)
		{
			if (texts == null)
				texts = JsonSerializer.Deserialize<Dictionary<string, string>>(Resources.Load<TextAsset>("Language").text);
			string text;
			return texts.TryGetValue(_key, out text) ? text : _key;
		}
	}
}
