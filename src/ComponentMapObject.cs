using UnityEngine;

/// <summary>
/// Holds an entity's map settings.
/// </summary>
public class ComponentMapObject : MonoBehaviour
{
	private ComponentMapObjectData data = new ComponentMapObjectData();

	public ComponentMapObjectData Data
	{
		get { return data; }
	}
}
