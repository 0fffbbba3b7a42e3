using UnityEngine;
using Xunit;
using static Play;

// Jobs 16 to 19: the pickups along x = -4, -6, -8 and -10, each taken by standing on it.
public class PickupTests
{
    static GameObject Pickup(string tag) => GameObject.FindGameObjectWithTag(tag);

    [Fact]
    public void HealRestoresTwentyUpToTheMaximumAndIsLeftAtFullHealth()
    {
        Start("1 0 0 0 0");
        Player.setCurrentHealth(70);
        Then("45 -1 0 0 0");
        Assert.Equal(90, Player.getCurrentHealth());
        Assert.Null(Pickup("HealPickup"));
        Then("160 0 0 0 0");
        Assert.Equal(100, Player.getCurrentHealth());
        Assert.Null(Pickup("HealPickup"));
        Then("160 0 0 0 0");
        Assert.NotNull(Pickup("HealPickup"));
    }

    [Fact]
    public void MaxHealthRisesByTwentyFiveUpToFiftyMore()
    {
        Assert.Contains("Health:100/125", Start("66 -1 0 0 0"));
        Assert.Null(Pickup("MaxHealthPickup"));
        Assert.Contains("Health:100/150", Then("160 0 0 0 0"));
        Assert.Contains("Health:100/150", Then("160 0 0 0 0"));
        Assert.NotNull(Pickup("MaxHealthPickup"));
    }

    [Fact]
    public void SpeedRisesByOneUpToTwoMore()
    {
        Assert.Contains("Speed: 6 |", Start("86 -1 0 0 0"));
        Assert.Null(Pickup("SpeedPickup"));
        Assert.Contains("Speed: 7 |", Then("260 0 0 0 0"));
        Assert.Contains("Speed: 7 |", Then("260 0 0 0 0"));
        Assert.NotNull(Pickup("SpeedPickup"));
    }

    [Fact]
    public void TemporarySpeedAddsThreeForThreeSecondsThenGoesBack()
    {
        // On the way the speed pickup makes it 6; the temporary one goes back to that.
        Assert.Contains("Speed: 9 |", Start("100 -1 0 0 0"));
        Assert.Null(Pickup("TemporarySpeedPickup"));
        Assert.Contains("Speed: 9 |", Then("20 0 1 0 0", "120 0 0 0 0"));
        Assert.Contains("Speed: 6 |", Then("20 0 0 0 0"));
        // Two taken one after the other: each takes off its own three.
        Start();
        Object.Instantiate(Pickup("TemporarySpeedPickup"), new Vector3(-12, 0, 0), Quaternion.identity);
        Assert.Contains("Speed: 12 |", Then("125 -1 0 0 0"));
        Assert.Contains("Speed: 6 |", Then("20 0 1 0 0", "150 0 0 0 0"));
    }
}
