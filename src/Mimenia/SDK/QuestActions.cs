namespace Mimenia.SDK
{
	public static class QuestActions
	{
		/// <summary>
		/// Set while a cutscene runs.
		/// </summary>
		public static bool CutsceneActive;

		public static bool IsCutsceneActive()
		{
			return CutsceneActive;
		}
	}
}
