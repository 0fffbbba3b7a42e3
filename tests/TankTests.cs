/*
 * Checks the player's tank through the HUD, which is the first line of the screen, and through
 * transforms, health and respawn state after set runs of frames. The figures work out at 0.02 s a
 * frame: 50 boosted frames drain 20 boost.
 */
using UnityEngine;
using Xunit;
using static Play;

// Jobs 1 to 6: the player's tank.
public class TankTests
{
    [Fact]
    public void DriveMovesAtFiveTurnsAndTheCameraFollows()
    {
        // In 62 frames the tank turns to face +x, with a yaw near 90, and covers about 5 units.
        string screen = Start("62 1 0 0 0");
        Transform tank = Player.transform;
        Assert.Equal(5, tank.position.x, 1);
        Assert.InRange(tank.eulerAngles.y, 85, 95);
        Assert.Equal(tank.position + new Vector3(0, 15, -10), Find("Main Camera").transform.position);
        Assert.Contains("Speed: 5", screen);
    }

    [Fact]
    public void BoostDoublesTheSpeedWhileItDrainsThenRefills()
    {
        string screen = Start("50 0 1 0 0 JoystickButton7");
        Assert.Contains("Speed: 10 | Boost: 80", screen);
        // 50 frames is one second. Boosted, the speed doubles and boost falls from 100 to 80; in
        // the next second it refills only 10.
        screen = Then("50 0 1 0 0");
        Assert.Contains("Speed: 5 | Boost: 90", screen);
    }

    [Fact]
    public void BoostIsThereAgainAfterAShortUseAndLockedUntilFullWhenEmpty()
    {
        Start("25 0 0 0 0 JoystickButton7", "1 0 0 0 0");
        string screen = Then("25 0 0 0 0 JoystickButton7");
        Assert.Contains("Speed: 10 | Boost: 80", screen);
        // Held for 250 frames, boost runs out and stays locked: the speed is 5 while it refills.
        // Even after a release it reads only 12, so holding it still adds no speed.
        screen = Then("250 0 0 0 0 JoystickButton7");
        Assert.Contains("Speed: 5 | Boost: 9 |", screen);
        screen = Then("1 0 0 0 0", "10 0 0 0 0 JoystickButton7");
        Assert.Contains("Speed: 5 | Boost: 12 |", screen);
    }

    [Fact]
    public void AimTurnsTheTurretAndKeepsItOnTheAimedPoint()
    {
        Start("20 0 0 1 0");
        Assert.Equal(90, Player.gunController.transform.eulerAngles.y, 0);
        // Aimed at the wall ahead; driving sideways keeps the turret on the point the ray found.
        Start("20 0 0 0 1", "30 1 0 0 0");
        float yaw = Player.gunController.transform.eulerAngles.y;
        Assert.InRange(yaw, 335, 350);
        Assert.InRange(Player.transform.eulerAngles.y, 80, 95);
    }

    [Fact]
    public void SwitchWeaponStepsThroughAllSevenAndRoundAgain()
    {
        Start();
        string[] names = { "Shotgun", "Mortar", "Railgun", "Mine Layer", "Mini Gun", "Push Back", "Machine Gun" };
        foreach (string name in names) Assert.Contains("Weapon: " + name + " |", SwitchWeapon(1));
    }

    [Fact]
    public void NoWeaponSwitchWhileTheTriggerIsHeld()
    {
        string screen = Start("5 0 0 0 0 " + Fire, "1 0 0 0 0 JoystickButton2 " + Fire);
        Assert.Contains("Weapon: Machine Gun", screen);
        // Releasing fire for one frame lets the next switch press go through.
        Assert.Contains("Weapon: Shotgun", Then("1 0 0 0 0", "1 0 0 0 0 JoystickButton2"));
        // Let go on the frame of the switch, the machine gun stops too.
        Start("5 0 0 0 0 " + Fire, "1 0 0 0 0 JoystickButton2");
        // ShotFrames adds one frame to each command, so no fire is held here. No bullets in 20
        // frames shows that firing stopped with the switch.
        Assert.Empty(ShotFrames("Bullet(Clone)", 20, "0 0 0 0"));
    }

    [Fact]
    public void HudShowsEverythingAndUpdatesEachFrame()
    {
        string screen = Start("3 0 0 0 0 " + Fire);
        Assert.Equal("Speed: 5 | Boost: 100 | Health:100/100 | Weapon: Machine Gun | Max Charge: N/A | Time to next shot: 0.2", screen.Split('\n')[0]);
        // Five more frames at 0.02 s bring the countdown from 0.2 to 0.1.
        Assert.EndsWith("Time to next shot: 0.1", Then("5 0 0 0 0 " + Fire).Split('\n')[0]);
        Assert.Contains("Weapon: Shotgun | Max Charge: 3/8", Then("1 0 0 0 0", "1 0 0 0 0 JoystickButton2", "1 0 0 0 0", "8 0 0 0 0 " + Fire));
    }

    [Fact]
    public void DeathBurstsAndRespawnsProtectedAtARespawnPoint()
    {
        Start("1 0 0 0 0");
        Player.setCurrentHealth(5);
        for (int i = 0; i < 100 && Player != null; i++) Then("1 0 -1 0 0");
        Assert.Equal(75, Count("GenericParticle(Clone)"));
        int frames = 0;
        for (; frames < 200 && Player == null; frames++) Then("1 0 0 0 0");
        // The tank respawns about 2 s after its death, 100 to 102 frames.
        Assert.InRange(frames, 100, 102);
        PlayerController player = Player;
        Then("1 0 0 0 0");
        Vector3 spawn = player.transform.position;
        Assert.Equal(100, player.getCurrentHealth());
        Assert.Equal(0, spawn.y);
        Assert.Contains(GameObject.FindGameObjectsWithTag("RespawnPoint"), p => p.transform.position == spawn);
        Then("8 1 0 0 0");
        // For 8 frames after respawning the tank neither moves nor takes damage; 20 frames later
        // it can do both.
        Assert.Equal(spawn, player.transform.position);
        Assert.False(player.canPlayerBeDamaged());
        Then("20 1 0 0 0");
        Assert.NotEqual(spawn, player.transform.position);
        Assert.True(player.canPlayerBeDamaged());
    }
}
