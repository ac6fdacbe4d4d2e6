using UnityEngine;
using Xunit;
using static UnityEngine.Engine;

public class ChristmasTreePresentTests : SceneTest
{
	[Fact]
	public void OpenUpHidesTheLidAndACopyFliesOffUntilItsLifeEnds()
	{
		var present = New<ChristmasTreePresent>("Present");
		present.OpenUp();
		Wait(0.6f);
		Assert.False(present.Top.gameObject.activeSelf);
		var lid = GameObject.Find("Top(Clone)");
		Assert.NotNull(lid.GetComponent<ObjectParticle>());
		Wait(2.1f);
		Assert.True(GameObject.Find("Top(Clone)") == null);

		present.SetIdle();
		Assert.True(present.Top.gameObject.activeSelf);
		Assert.Equal(Vector3.one, present.transform.localScale);
	}
}
