using UnityEngine;
using Xunit;

public class FrontEndTests : Play
{
	[Fact]
	public void MenuStartAddsOneToTheLoadCounter()
	{
		Do("load Menu", "wait 0");
		Assert.Equal(1, PlayerPrefs.GetInt("NumCaricamenti"));
		Do("load Menu", "wait 0");
		Assert.Equal(2, PlayerPrefs.GetInt("NumCaricamenti"));
	}
}
