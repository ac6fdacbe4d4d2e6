/*
 * A scene-wide instance, set on Awake, holding wander areas and picking the one whose center is
 * nearest an entity's view.
 */
using UnityEngine;

/// <summary>
/// The areas where the moving producers wander.
/// </summary>
public class BuyableClickersManager : MonoBehaviour
{
	public static BuyableClickersManager Instance { get; private set; }

	public Bounds[] Areas = new Bounds[0];

	void Awake()
	{
		Instance = this;
	}

	public Bounds GetNearestArea(EntityBase _entity)
	{
		Vector3 position = _entity.ViewObjectPosition;
		// Areas needs at least one entry; an empty array throws here.
		Bounds nearest = Areas[0];
		foreach (var area in Areas)
			if ((area.center - position).magnitude < (nearest.center - position).magnitude)
				nearest = area;
		return nearest;
	}
}
