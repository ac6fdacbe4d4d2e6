using UnityEngine;

namespace Mimenia.SDK
{
	/// <summary>
	/// A slot of a GUI list.
	/// </summary>
	public class GUIItem : MonoBehaviour
	{
		public static readonly Color GoodColor = new Color(0.3f, 0.8f, 0.2f);
		public static readonly Color BadColor = new Color(0.9f, 0.2f, 0.2f);

		public int index;
	}
}
