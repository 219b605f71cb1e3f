using UnityEngine;
using Xunit;

public class ScreenTests {
	[Fact]
	public void LogoLoadsTheTitleAtFrame240() {
		Engine.Start("rogo");
		Play.Run("wait 239");
		Assert.Equal("scene rogo", Play.Scene);
		Play.Run("wait");
		Assert.Equal("scene title", Play.Scene);
	}
}
