/*
 * Checks what a fresh run leaves after ten frames: no errors, the Menu scene loaded, only menu
 * page zero active and GameManagers present. Also checks that the screen follows the device
 * between the two landscapes only.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TheStartBuildsBothScenesAndShowsPageZero()
	{
		Run.New();
		Run.Events("wait 10");
		Assert.Equal(0, Host.Errors);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(MenuManager.elements[0].active);
		// Null page entries are skipped; every other page must be inactive.
		for (int i = 1; i < MenuManager.elements.Length; i++)
			if (MenuManager.elements[i]) Assert.False(MenuManager.elements[i].active);
		Assert.NotNull(GameObject.Find("GameManagers"));
		Assert.Null(GameObject.Find("GameManager"));
	}

	[Fact]
	public void TheScreenTurnsWithTheDeviceBetweenLandscapesOnly()
	{
		Run.New();
		Run.Events("orientation LandscapeRight");
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
		// Neither event changes the screen, so it stays in the last landscape.
		Run.Events("orientation Portrait", "orientation FaceUp");
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
		Run.Events("orientation LandscapeLeft");
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
	}
}
