using UnityEngine;
using Xunit;

public class Smoke
{
    [Fact]
    public void Boots()
    {
        Game.StartRun();
        Driver.RunSeconds(3);
        Assert.Empty(Driver.Errors);
    }
}
