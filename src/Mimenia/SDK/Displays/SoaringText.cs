using System.Collections;
using Mimenia.SDK.Tools;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.Displays
{
	/// <summary>
	/// A message that shows over the map for a moment.
	/// </summary>
	public class SoaringText : MonoBehaviour
	{
		public static SoaringText instance;

		[SerializeField]
		private Text text;

		void Awake()
		{
			instance = this;
		}

		public void Init(string _message)
		{
			text.text = _message;
			text.enabled = true;
			StopAllCoroutines();
			StartCoroutine(Hide());
		}

		/// <summary>
		/// Kind 1 is the level needed.
		/// </summary>
		public void Init(int _value, int _kind)
		{
			Init(_kind == 1 ? string.Format(Language.Get("level_needed"), _value) : _value.ToString());
		}

		private IEnumerator Hide()
		{
			yield return new WaitForSeconds(2.0f);
			text.enabled = false;
		}
	}
}
