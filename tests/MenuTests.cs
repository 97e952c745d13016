using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void J1_menu_opens_with_its_music_and_the_ad_object()
	{
		Assert.Contains("plays menu_music", Log());
		Assert.True(Shown("No Ads"));
	}
}
