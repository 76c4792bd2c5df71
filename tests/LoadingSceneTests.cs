/*
 * LoadScene(1) opens build index 2 and LoadScene(100) index 1, each within 0.1 seconds.
 */
using UnityEngine;
using Xunit;

public class LoadingSceneTests : Play
{
	[Fact]
	public void ScreenNumberOpensTheBuildIndexAboveItAndHundredOpensTheTitle()
	{
		Start(2);
		LoadingScene.LoadScene(100);
		Run("wait 0.1");
		Assert.Equal(1, Player.scene);
		LoadingScene.LoadScene(1);
		Run("wait 0.1");
		Assert.Equal(2, Player.scene);
	}
}
