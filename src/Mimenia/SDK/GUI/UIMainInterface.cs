/*
 * Exposes the last awakened instance and its canvas to other code.
 */
using UnityEngine;

namespace Mimenia.SDK.GUI
{
	public class UIMainInterface : MonoBehaviour
	{
		public static UIMainInterface MainInterface { get; private set; }

		public Canvas myCanvas;

		void Awake()
		{
			MainInterface = this;
		}
	}
}
