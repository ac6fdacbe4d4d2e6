namespace Mimenia.SDK.Entities
{
	/// <summary>
	/// An entity that works with recipes.
	/// </summary>
	public class EntityBusiness : EntityBase
	{
	}
}
