namespace Mimenia.SDK.Plugins.PushNotifications
{
	/// <summary>
	/// Something that has a notification to push while the game is away, or null.
	/// </summary>
	public interface ISender
	{
		Message PushMessage();
	}
}
