/*
 * Checks level hazards and fixtures by driving the tank into them with command lines, then reading
 * health, position, object counts and the screen text. RideUp is shared by the lift and platform
 * tests.
 */
using UnityEngine;
using Xunit;
using static Play;

// Jobs 20 to 24: spikes, the proximity mine, the boundary, the lift and the upper platform.
public class LevelTests
{
    /// <summary>
    /// One frame of driving along (-1, -0.4286), the heading that takes the tank from its start
    /// onto the bottom lift pad. Callers repeat it.
    /// </summary>
    const string ToBottomPad = "1 -1 -0.4286 0 0";

    static void RideUp()
    {
        Start();
        for (int i = 0; i < 300 && Player.transform.position.y < 1; i++) Then(ToBottomPad);
    }

    [Fact]
    public void SpikesCostFifteenPlusSpeedEndBoostAndKnockBack()
    {
        Start("1 0 0 0 0");
        // Holding -z with boost, the loop stops on the first frame the spikes hurt the tank, or
        // after 60 frames.
        for (int i = 0; i < 60 && Player.getCurrentHealth() == 100; i++) Then("1 0 -1 0 0 JoystickButton7");
        Assert.Equal(75, Player.getCurrentHealth());
        float z = Player.transform.position.z;
        // Five frames later the speed is back to 5 although boost is still held. z has also grown
        // even though the tank drives toward -z.
        Assert.Contains("Speed: 5 |", Then("5 0 -1 0 0 JoystickButton7"));
        Assert.True(Player.transform.position.z > z);
    }

    [Fact]
    public void ProximityMineGoesOffWhenATankEntersItsRange()
    {
        Start("70 1 0 0 0");
        Assert.NotNull(Find("ProximityMine"));
        for (int i = 0; i < 60 && Find("ProximityMine") != null; i++) Then("1 0 -1 0 0");
        Assert.Null(Find("ProximityMine"));
        Assert.Equal(25, Count("Bullet(Clone)"));
        Then("10 0 0 0 0");
        int lost = 100 - Player.getCurrentHealth();
        Assert.True(lost > 0 && lost % 25 == 0);
    }

    [Fact]
    public void BoundaryRemovesWhatLeavesAndATankLeavingRespawns()
    {
        Start("20 0 0 -1 0", "3 0 0 -1 0 " + Fire, "140 0 0 0 0");
        Assert.Equal(1, Count("Bullet(Clone)"));
        Then("20 0 0 0 0");
        // The bullet still present after 140 frames is gone 20 frames later, removed at the
        // boundary.
        Assert.Equal(0, Count("Bullet(Clone)"));
        for (int i = 0; i < 400 && Player != null; i++) Then("1 0 1 0 0");
        Assert.Null(Player);
        Then("105 0 0 0 0");
        Assert.Equal(100, Player.getCurrentHealth());
        Assert.Equal(20, System.Math.Abs(Player.transform.position.x));
    }

    [Fact]
    public void TeleportersSendATankUpAndBackAfterTheirCooldown()
    {
        RideUp();
        Vector3 top = Find("TopTeleporter").transform.position, bottom = Find("BottomTeleporter").transform.position;
        Assert.Equal(5, Player.transform.position.y);
        Assert.Equal(2, Across(top, Player.transform.position), 1);
        // Back on the top pad at once: it waits out its 3 s before sending the tank down.
        Then("20 1 0.4286 0 0", "100 0 0 0 0");
        Assert.Equal(5, Player.transform.position.y);
        Then("40 0 0 0 0");
        Assert.Equal(0, Player.transform.position.y);
        Assert.Equal(2, Across(bottom, Player.transform.position), 1);
    }

    [Fact]
    public void UpperPlatformIsSeeThroughWhileTheTankIsBelow()
    {
        // After the HUD line, the screen text carries a line per scene object. The platform's
        // alpha is 0.2 while the tank is below and 1 once the tank has ridden up.
        Assert.Contains("UpperPlatform (-14.0, 4.5, -16.0) yaw 0 alpha 0.2", Start("1 0 0 0 0"));
        RideUp();
        Assert.Contains("UpperPlatform (-14.0, 4.5, -16.0) yaw 0 alpha 1", Then("1 0 0 0 0"));
    }
}
