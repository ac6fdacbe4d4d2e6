namespace Mimenia.SDK.GUI
{
	/// <summary>
	/// Offers a larger storage when it is full.
	/// </summary>
	public class UIExtendStorageInterface : WindowBase
	{
		public static void Show()
		{
			GUIManager.Instance.OpenWindow<UIExtendStorageInterface>();
		}
	}
}
