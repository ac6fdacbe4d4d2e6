namespace Mimenia.SDK.Items
{
	/// <summary>
	/// Reject refuses items that would pass the storage capacity; NoCheck adds them anyway.
	/// </summary>
	public enum ProcessMethod
	{
		Reject,
		NoCheck
	}
}
