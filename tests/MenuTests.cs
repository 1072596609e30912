using UnityEngine;
using UnityEngine.Host;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartUpReachesTheMenu()
	{
		ToMenu();
		string printed = Printed();
		Assert.Contains("Play Games platform active", printed);
		Assert.Contains("AdMob interstitial: YOUR_ADMOB_MENU_INTERSTITIAL_UNIT_ID shown", printed);
		NoErrors();
	}
}
