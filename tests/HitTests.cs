/*
 * Checks shots against walls, enemies and the tank, each from a fresh arena, by counting objects
 * by name and reading health after set runs of frames.
 */
using UnityEngine;
using Xunit;
using static Play;

// Jobs 14 and 15: what shots hit.
public class HitTests
{
    [Fact]
    public void ShotsBreakTheWallWhichComesBackInPlace()
    {
        Start("100 0 0 0 0 " + Fire, "50 0 0 0 0");
        Assert.Null(GameObject.FindGameObjectWithTag("BreakableWall"));
        // 75 particles is the same burst the tank leaves when it dies in TankTests.
        Assert.Equal(75, Count("GenericParticle(Clone)"));
        Then("300 0 0 0 0");
        GameObject wall = GameObject.FindGameObjectWithTag("BreakableWall");
        Assert.Equal(new Vector3(0, 1, 10), wall.transform.position);
        Assert.Equal(100, wall.GetComponent<BreakableWallController>().getHealth());
    }

    [Fact]
    public void TheUnbreakableWallStopsEvenARailgunShot()
    {
        Start();
        SwitchWeapon(3);
        // Aimed along -z, the charged railgun shot is stopped by the unbreakable wall; in
        // WeaponTests the same shot passes through the breakable one.
        Assert.Single(ShotFrames("RailGunBullet(Clone)", 70, "0 0 0 -1 " + Fire));
        Assert.Equal(0, Count("RailGunBullet(Clone)"));
    }

    [Fact]
    public void ShotsDamageTurretsBotsAndTanks()
    {
        Start("90 1 0 0 0", "80 0 0 0 0 " + Fire);
        Assert.InRange(Health("EnemyTurret"), 10, 90);
        Start("100 -1 -1 -1 -1", "120 0 0 -1 -1", "30 0 0 -1 -1 " + Fire);
        Assert.InRange(Health("EnemyBot(Clone)"), 10, 40);
        Assert.InRange(Player.getCurrentHealth(), 10, 90);
    }

    [Fact]
    public void ShotsDoNoDamageWhileATankIsRespawnProtected()
    {
        // The tank comes back inside the proximity mine's range, which goes off at once.
        Start("1 0 0 0 0");
        foreach (GameObject point in GameObject.FindGameObjectsWithTag("RespawnPoint")) point.transform.position = new Vector3(6, 0, -6);
        Player.setCurrentHealth(0);
        // 110 frames covers the 100 to 102 frames a respawn takes. Full health afterwards shows
        // that the mine's blast did nothing to the protected tank.
        Then("110 0 0 0 0");
        Assert.Null(Find("ProximityMine"));
        Assert.Equal(100, Player.getCurrentHealth());
    }
}
