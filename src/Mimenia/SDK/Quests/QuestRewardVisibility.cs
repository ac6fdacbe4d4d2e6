/*
 * Whether a quest reward is visible or hidden.
 */
namespace Mimenia.SDK.Quests
{
	public enum QuestRewardVisibility
	{
		Visible,
		Hidden
	}
}
