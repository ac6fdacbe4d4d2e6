using Mimenia.SDK.Entities;

namespace Mimenia.SDK.Render
{
	/// <summary>
	/// A part of an entity's view, told its entity when the view is made.
	/// </summary>
	public interface IEntityView
	{
		void Init(EntityBase _base, EntityData _data);
	}
}
