using UnityEngine;
using Xunit;

public class StartTests : HostTest
{
	[Fact]
	public void FirstRunShowsHomeWithStartingXPAndOffersTheTutorial()
	{
		string screen = Screen;
		Assert.Contains("[panelHome]", screen);
		Assert.Contains("xpPoints: 500", screen);
		Assert.Contains("Do you want to play the training?", screen);
		Assert.Equal("Garage", PlayerPrefs.GetString("CurrentEnvironment"));
		NoScriptErrors();
	}
}
