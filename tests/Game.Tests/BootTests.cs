using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void FirstStartCreatesTheSaveAndASecondStartLoadsIt()
	{
		Start();
		NoException();
		PlayerData first = DataManager.Instance.playerData;
		Assert.Equal(1000, first.gold);
		Assert.Single(first.weapons);
		first.gold = 1234;

		Restart();

		NoException();
		Assert.NotSame(first, DataManager.Instance.playerData);
		Assert.Equal(1234, DataManager.Instance.playerData.gold);
	}
}
