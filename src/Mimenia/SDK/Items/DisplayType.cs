/*
 * Two display choices for items: Silent and Drop.
 */
namespace Mimenia.SDK.Items
{
	public enum DisplayType
	{
		Silent,
		Drop
	}
}
