namespace Mimenia.SDK.Plugins.PushNotifications
{
	/// <summary>
	/// A notification: its id, in how many seconds it comes, and the key of its text.
	/// </summary>
	public class Message
	{
		public string id;
		public int seconds;
		public string textKey;

		public Message(string _id, int _seconds, string _textKey)
		{
			id = _id;
			seconds = _seconds;
			textKey = _textKey;
		}
	}
}
