using Xunit;

public class StartTests : Play
{
    [Fact]
    public void GameOpensOnRedsFirstRound()
    {
        Assert.Equal("资源面板(红):资金：100人口：0/10回合数：1", TextOf("ResText"));
        Assert.Contains("sound: end turn", Printed);
    }
}
