/*
 * Fires each weapon from the start at the breakable wall at z 10 and checks shot timing, pellet
 * angles and speeds, bursts and the wall's health. ShotFrames records the frame on which each new
 * projectile appears, and Gaps turns those frames into intervals.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// Jobs 7 to 13: the seven weapons, fired at the breakable wall ahead.
public class WeaponTests
{
    [Fact]
    public void MachineGunFiresEveryFifthOfASecondAtSpeedTenForTen()
    {
        Start();
        // Shots 11 frames apart are 0.22 s at 0.02 s a frame. By frame 51 only the first bullet
        // has covered the ten units to the wall, so the wall has lost one ten and four bullets
        // remain.
        Assert.Equal(new[] { 2, 13, 24, 35, 46 }, ShotFrames("Bullet(Clone)", 51, "0 0 0 0 " + Fire));
        Assert.Equal(90, Health("BreakableWall"));
        Assert.Equal(4, Count("Bullet(Clone)"));
        Transform last = Engine.Objects.Last(g => g.name == "Bullet(Clone)").transform;
        float z = last.position.z;
        Then("5 0 0 0 0");
        // One unit in 5 frames, or 0.1 s, is speed ten.
        Assert.Equal(z + 1, last.position.z, 2);
    }

    [Fact]
    public void ShotgunChargesAndFiresFivePelletsFasterByTheCharge()
    {
        Start();
        SwitchWeapon(1);
        Assert.Contains("Max Charge: 8/8", Then("30 0 0 0 0 " + Fire));
        Then("2 0 0 0 0");
        var pellets = Engine.Objects.Where(g => g.name == "ShotgunShot(Clone)").ToList();
        Assert.Equal(new[] { 0, 10, 20, 340, 350 }, pellets.Select(p => (int)Mathf.Round(p.transform.eulerAngles.y) % 360).OrderBy(y => y));
        Vector3 start = pellets[2].transform.position;
        Then("5 0 0 0 0");
        // 1.6 units in 0.1 s puts the middle pellet at speed 16 after a full 8/8 charge.
        Assert.Equal(1.6f, Vector3.Distance(start, pellets[2].transform.position), 2);
        Then("30 0 0 0 0");
        Assert.Equal(70, Health("BreakableWall"));
    }

    [Fact]
    public void ShotgunReleasedDuringItsCooldownFiresNothing()
    {
        Start();
        SwitchWeapon(1);
        // Releasing the charge after 20 frames fires five pellets. The 10 frames held right after
        // are released during the cooldown and add none.
        Then("20 0 0 0 0 " + Fire, "1 0 0 0 0", "10 0 0 0 0 " + Fire);
        Assert.Equal(5, Count("ShotgunShot(Clone)"));
        Then("2 0 0 0 0");
        Assert.Equal(5, Count("ShotgunShot(Clone)"));
    }

    [Fact]
    public void MortarLobsABombThatBurstsIntoShellsPassingThrough()
    {
        Start();
        SwitchWeapon(2);
        Then("1 0 0 0 0 " + Fire, "74 0 0 0 0 " + Fire);
        Assert.Equal(1, Count("cluster_bomb(Clone)"));
        Assert.True(Find("cluster_bomb(Clone)").transform.position.y > 5);
        Then("4 0 0 0 0");
        Assert.Equal(0, Count("cluster_bomb(Clone)"));
        // The bomb bursts 4 frames after being seen high up and leaves 16 shells. After 100 more
        // frames all 16 still exist, while the wall has lost only 10.
        Assert.Equal(16, Count("cluster(Clone)"));
        Then("100 0 0 0 0");
        Assert.Equal(90, Health("BreakableWall"));
        Assert.Equal(16, Count("cluster(Clone)"));
    }

    [Fact]
    public void RailgunFiresOnceAtFullChargeAndPassesThrough()
    {
        Start();
        SwitchWeapon(3);
        Assert.Single(ShotFrames("RailGunBullet(Clone)", 60, "0 0 0 0 " + Fire));
        Assert.Equal(50, Health("BreakableWall"));
        Assert.True(Find("RailGunBullet(Clone)").transform.position.z > 11);
    }

    [Fact]
    public void MineLayerLaysAMineThatATankDoesNotSetOff()
    {
        Start();
        SwitchWeapon(4);
        Then("2 0 0 0 0 " + Fire);
        Assert.Equal(new Vector3(0, 0.5f, 1), Find("Mine(Clone)").transform.position);
        Then("20 0 1 0 0", "20 0 -1 0 0");
        Assert.Equal(1, Count("Mine(Clone)"));
        Assert.Equal(0, Count("Bullet(Clone)"));
        // Left alone, the mine goes off within 20 frames as 12 bullets.
        Assert.Equal(12, ShotFrames("Bullet(Clone)", 20, "0 0 0 0").Count);
        Assert.Equal(0, Count("Mine(Clone)"));
        Then("50 0 0 0 0");
        Assert.Equal(90, Health("BreakableWall"));
    }

    [Fact]
    public void MiniGunFiresFasterWhileHeldAndSlowsWhenLetGo()
    {
        Start();
        SwitchWeapon(5);
        var gaps = Gaps(ShotFrames("Bullet(Clone)", 200, "0 0 0 0 " + Fire));
        // The gap shrinks from 23 frames (0.46 s) to 8 (0.16 s) and never grows. After 50 idle
        // frames, a 30-frame hold gets only one 23-frame gap.
        Assert.Equal(23, gaps.First());
        Assert.Equal(8, gaps.Last());
        Assert.Equal(gaps.OrderByDescending(g => g), gaps);
        Assert.True(Engine.Objects.Where(g => g.name == "Bullet(Clone)").Select(g => g.transform.eulerAngles.y).Distinct().Count() > 5);
        Then("50 0 0 0 0");
        Assert.Equal(23, Gaps(ShotFrames("Bullet(Clone)", 30, "0 0 0 0 " + Fire)).Single());
    }

    /// <summary>
    /// For frames [2, 13, 24] this gives [11, 11]; fewer than two frames give an empty array.
    /// </summary>
    static int[] Gaps(System.Collections.Generic.List<int> frames) => frames.Skip(1).Select((f, i) => f - frames[i]).ToArray();

    [Fact]
    public void PushBackShovesABotAndDoesNoDamage()
    {
        Start();
        SwitchWeapon(6);
        // This is the same approach as the bot test: drive and aim toward the bot's corner, then
        // hold the aim while the bot closes in.
        Then("100 -1 -1 -1 -1", "100 0 0 -1 -1");
        GameObject bot = Find("EnemyBot(Clone)");
        float before = Vector3.Distance(bot.transform.position, Player.transform.position);
        float farthest = 0;
        for (int i = 0; i < 25; i++)
        {
            Then("1 0 0 -1 -1 " + Fire);
            farthest = System.Math.Max(farthest, Vector3.Distance(bot.transform.position, Player.transform.position));
        }
        Assert.True(farthest > before + 0.3f);
        Assert.Equal(50, Health("EnemyBot(Clone)"));
    }
}
