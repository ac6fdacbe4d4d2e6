using UnityEngine;

/// <summary>
/// Something that carries goods to and from the map.
/// </summary>
public class Vehicle : MonoBehaviour
{
	public delegate void EventHandler();
}
