using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ArenaTests
{
    [Fact]
    public void Drive()
    {
        Arena.load();
        string screen = Arena.run("60 0 1 0 0");
        Assert.Contains("Speed: 5", screen);
    }
}
