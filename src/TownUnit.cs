/// <summary>
/// A unit of the town, set up by its entity rather than by itself.
/// </summary>
public class TownUnit : Unit
{
	/// <summary>
	/// Stands still with its appearance found, as a view taken from the pool must.
	/// </summary>
	public void InitManual()
	{
		IsMoving = false;
		wandering = false;
		appearance = GetComponentInChildren<UnitAppearance>();
	}
}
