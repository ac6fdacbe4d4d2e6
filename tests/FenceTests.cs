/*
 * Checks that a fence view placed on a map tile is registered at the tile node's x and z. Once
 * both sprites are set, taps toggle it between the door and fence sprites. Destroying its game
 * object removes it from the map's objects.
 */
using Mimenia.SDK.Fences;
using Mimenia.SDK.GameMap;
using Pathfinding;
using UnityEngine;
using Xunit;
using static UnityEngine.Engine;

public class FenceTests : SceneTest
{
	[Fact]
	public void FenceTurnsIntoADoorAndBackOnTaps()
	{
		var fence = New<FenceView>("Fence");
		var sprite = fence.gameObject.AddComponent<SpriteRenderer>();
		fence.Tile = new FenceTile { Node = new GraphNode { position = new Int3 { x = 2, z = 3 } } };
		fence.Set();
		Assert.Equal(new Vector3(2, 0, 3), MapSimple.Instance.Objects[fence]);
		Tap(fence);
		Assert.Null(sprite.sprite);
		Set(fence, "Door", Resources.Load<Sprite>("door"));
		Set(fence, "Fence", Resources.Load<Sprite>("fence"));
		Tap(fence);
		Assert.Equal("door", sprite.sprite.name);
		Tap(fence);
		Assert.Equal("fence", sprite.sprite.name);
		Object.Destroy(fence.gameObject);
		Assert.Empty(MapSimple.Instance.Objects);
	}
}
