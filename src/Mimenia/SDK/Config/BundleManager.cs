using UnityEngine;

namespace Mimenia.SDK.Config
{
	public static class BundleManager
	{
		/// <summary>
		/// The game's page in the store.
		/// </summary>
		public static string AppLink()
		{
			return "https://play.google.com/store/apps/details?id=" + Application.identifier;
		}
	}
}
