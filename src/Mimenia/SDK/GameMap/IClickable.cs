/*
 * Something on the map that reacts to a tap.
 */
namespace Mimenia.SDK.GameMap
{
	public interface IClickable
	{
		void OnTap();
	}
}
