using UnityEngine;

/// <summary>
/// Builds the objects that the game's Unity scene would hold.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
	}
}
