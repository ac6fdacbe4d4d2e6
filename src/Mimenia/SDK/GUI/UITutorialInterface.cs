/*
 * A window that, on opening, passes itself to the onTutorialOpen listeners.
 */
using System;

namespace Mimenia.SDK.GUI
{
	public class UITutorialInterface : WindowBase
	{
		public static event Action<WindowBase> onTutorialOpen;

		public override void OnOpen()
		{
			onTutorialOpen.Execute(this);
		}
	}
}
