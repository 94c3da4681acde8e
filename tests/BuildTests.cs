using UnityEngine;
using Xunit;

public class BuildTests
{
	[Fact]
	public void TitleOpensMissionOneThroughTheFrameLoop ()
	{
		Game.Start ("MainScene_animalR");
		Assert.True (Game.Shows ("W31"));
		Game.Press ("StartBtn");
		Assert.True (Game.Shows ("Mission # 1"));
		Assert.True (Game.Shows ("Animals : One Stag."));
	}
}
