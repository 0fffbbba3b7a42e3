/*
 * Drives whole arena runs through Play and judges the enemies by position, target, health and
 * object name: the turret rises, locks on, fires, dies only once it is up and returns as a clone,
 * and the bot chases, shoots, respawns and rides the lift. Each test starts a fresh arena.
 */
using UnityEngine;
using Xunit;
using static Play;

// Jobs 25 and 26: the enemy turret at (16, -2, 0) and the bot from the first respawn point.
public class EnemyTests
{
    static TurretGunController TurretGun => Find("TurretGun").GetComponent<TurretGunController>();

    [Fact]
    public void TurretRisesLocksOnFiresAndComesBackAfterBursting()
    {
        Start("40 0 0 0 0");
        // After 40 idle frames the turret has left its starting y of -2 but is not yet at its full
        // 1.5.
        Assert.InRange(Find("EnemyTurret").transform.position.y, -1.5f, 0.5f);
        // Driving +x for 90 frames brings the tank toward the turret at x 16. A gun yaw of 270
        // then points back along -x at the tank.
        Then("90 1 0 0 0", "30 0 0 0 0");
        Assert.Equal(1.5f, Find("EnemyTurret").transform.position.y, 1);
        Assert.Same(Player, TurretGun.targetPlayer);
        Assert.Equal(270, TurretGun.transform.eulerAngles.y, 0);
        Assert.True(Player.getCurrentHealth() < 100);
        // Out of its range again, the tank shoots it to pieces.
        Then("20 -1 0 0 0", "150 0 0 1 0 " + Fire);
        Assert.Null(Find("EnemyTurret"));
        GameObject turret = null;
        // The replacement appears as a clone of the turret. It is polled one frame at a time for
        // up to 150 frames and must start low, at y -2.
        for (int i = 0; i < 150 && turret == null; i++)
        {
            Then("1 0 0 0 0");
            turret = Find("EnemyTurret(Clone)");
        }
        Assert.Equal(-2, turret.transform.position.y);
        Then("20 0 0 0 0");
        Assert.True(turret.transform.position.y > -2);
    }

    [Fact]
    public void TurretDoesNotDieWhileItRises()
    {
        Start("10 0 0 0 0");
        Find("EnemyTurret").GetComponent<EnemyTurretController>().setCurrentHealth(0);
        // Health is zero from frame 10, yet the turret survives 50 more frames while rising and is
        // gone within the next 30.
        Then("50 0 0 0 0");
        Assert.NotNull(Find("EnemyTurret"));
        Then("30 0 0 0 0");
        Assert.Null(Find("EnemyTurret"));
    }

    [Fact]
    public void TurretDropsATargetThatDied()
    {
        Start("100 1 0 0 0", "20 0 0 0 0");
        Assert.Same(Player, TurretGun.targetPlayer);
        Player.setCurrentHealth(0);
        Then("2 0 0 0 0");
        Assert.True(TurretGun.targetPlayer == null);
    }

    [Fact]
    public void BotSpawnsChasesShootsAndRespawnsAfterDying()
    {
        Start("1 0 0 0 0");
        GameObject bot = Find("EnemyBot(Clone)");
        Assert.Equal(new Vector3(-20, 0, -20), bot.transform.position);
        SwitchWeapon(3);
        Then("100 -1 -1 -1 -1", "100 0 0 -1 -1");
        Assert.InRange(Vector3.Distance(bot.transform.position, Player.transform.position), 3, 8);
        Assert.True(Player.getCurrentHealth() < 100);
        Then("40 0 0 -1 -1 " + Fire);
        Assert.Null(Find("EnemyBot(Clone)"));
        // The respawned bot is a copy of the first clone, which is why its name carries the suffix
        // twice.
        for (int i = 0; i < 200 && Find("EnemyBot(Clone)(Clone)") == null; i++) Then("1 0 0 0 0");
        bot = Find("EnemyBot(Clone)(Clone)");
        Assert.Contains(GameObject.FindGameObjectsWithTag("RespawnPoint"), p => p.transform.position == bot.transform.position);
        Then("1 0 0 0 0");
        Assert.Equal(50, bot.GetComponent<BotController>().getCurrentHealth());
    }

    [Fact]
    public void BotTakesTheNearestLiftOnItsLevelToATankAbove()
    {
        Start();
        // Pads that the bot must pass over: one on the other level, one farther away.
        new GameObject("Decoy") { tag = "BottomTeleporter" }.transform.position = new Vector3(-20, 5, -18);
        new GameObject("Decoy") { tag = "BottomTeleporter" }.transform.position = new Vector3(20, 0, 20);
        // This uses the same heading as LevelTests' ToBottomPad, so the tank rides up and the bot
        // below has a target above it.
        for (int i = 0; i < 300 && Player.transform.position.y < 1; i++) Then("1 -1 -0.4286 0 0");
        GameObject bot = Find("EnemyBot(Clone)");
        Assert.Equal(0, bot.transform.position.y);
        for (int i = 0; i < 300 && bot.transform.position.y < 1; i++) Then("1 0 0 0 0");
        Assert.Equal(5, bot.transform.position.y);
        Vector3 top = Find("TopTeleporter").transform.position;
        // Landing about 2 across from the top pad matches where a lift ride leaves the tank in
        // LevelTests.
        Assert.InRange(Across(top, bot.transform.position), 1.5f, 2.5f);
    }
}
