/*
 * Names of price sprites that ShopWindow loads.
 */
namespace Mimenia.SDK
{
	public enum SpritesEnum
	{
		People
	}
}
