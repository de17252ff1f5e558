/*
 * Checks that a first start makes player data with 1000 gold and one weapon, and that a restart
 * reloads that data with a changed value kept.
 */
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void FirstStartCreatesTheSaveAndASecondStartLoadsIt()
	{
		Start();
		NoException();
		PlayerData first = Data;
		Assert.Equal(1000, first.gold);
		Assert.Single(first.weapons);
		first.gold = 1234;

		Restart();

		NoException();
		Assert.NotSame(first, Data);
		Assert.Equal(1234, Data.gold);
	}
}
