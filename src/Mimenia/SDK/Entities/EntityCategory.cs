/*
 * The kinds of map entity an EntityData can belong to.
 */
namespace Mimenia.SDK.Entities
{
	public enum EntityCategory
	{
		Garbage,
		Factory,
		Farm,
		Animal,
		Building,
		Character
	}
}
