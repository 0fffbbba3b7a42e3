// The start: does the engine's part and no more. It builds the arena scene from the project's
// own components, registers the prefabs that the scripts load, reads gamepad input typed on
// stdin, runs frames and prints the HUD and the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

public static class Arena
{
    /// <summary>
    /// The player object sits on this layer, and its gun's layer field gets the matching bit, 1
    /// &lt;&lt; 8 = 256.
    /// </summary>
    const int tankLayer = 8;
    /// <summary>
    /// Set by load and read by screen, so load has to run before run or screen; a second load
    /// replaces these six texts with new ones.
    /// </summary>
    static TextMeshProUGUI[] hud;

    public static void Main()
    {
        load();
        string line;
        // Console.ReadLine gives null at the end of stdin, which ends the loop; a blank or # line
        // yields null from run and prints nothing.
        while ((line = Console.ReadLine()) != null)
        {
            string screen = run(line);
            if (screen != null) Console.WriteLine(screen);
        }
    }

    // Builds the scene and the prefabs afresh.
    public static void load()
    {
        // Clearing first resets the objects, prefabs, input, frame count and random seed, so a
        // repeated load rebuilds the same scene instead of adding a second copy.
        Engine.Clear();

        GameObject tank = make("Player", "Player", Vector3.zero, new Vector3(1, 2, 1));
        tank.layer = tankLayer;
        // Drag 5 and no gravity.
        body(tank, 5);
        PlayerController player = tank.AddComponent<PlayerController>();
        tank.AddComponent<PlayerPickupController>();
        // The turret has no box, so screen never lists it; its world yaw is shown on the player's
        // line instead.
        GameObject turret = child(tank, "Turret", new Vector3(0, 0.5f, 0));
        player.gunController = turret.AddComponent<WeaponController>();
        player.gunController.layer = 1 << tankLayer;
        player.gunController.firePoint = child(turret, "FirePoint", Vector3.forward).transform;
        player.mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
        // The six texts are joined by screen in this order: speed, boost, health, weapon, charge,
        // time for next shot.
        hud = Enumerable.Range(0, 6).Select(i => new GameObject("HUD").AddComponent<TextMeshProUGUI>()).ToArray();
        player.textCurrentSpeed = hud[0];
        player.textCurrentBoost = hud[1];
        player.textCurrentHealth = hud[2];
        player.textCurrentWeapon = hud[3];
        player.textWeaponCharge = hud[4];
        player.textTimeForNextShot = hud[5];

        // Respawn points, the spawner and the camera get no box, so screen leaves them out.
        make("RespawnPoint", "RespawnPoint", new Vector3(-20, 0, -20));
        make("RespawnPoint", "RespawnPoint", new Vector3(20, 0, -20));
        make("RespawnPoint", "RespawnPoint", new Vector3(20, 0, 20));
        make("SpawnBots", "Untagged", Vector3.zero).AddComponent<SpawnBots>().botCount = 1;

        make("BreakableWall", "BreakableWall", new Vector3(0, 1, 10), new Vector3(4, 2, 1)).AddComponent<BreakableWallController>();
        make("UnbreakableWall", "UnbreakableWall", new Vector3(0, 1, -14), new Vector3(6, 2, 1));
        make("Spikes", "Untagged", new Vector3(0, 0, -4), new Vector3(2, 1, 1)).AddComponent<SpikeController>();

        make("HealPickup", "HealPickup", new Vector3(-4, 0, 0), new Vector3(1, 1, 1), true).AddComponent<HealPickup>();
        make("MaxHealthPickup", "MaxHealthPickup", new Vector3(-6, 0, 0), new Vector3(1, 1, 1), true).AddComponent<MaxHealthPickup>();
        make("SpeedPickup", "SpeedPickup", new Vector3(-8, 0, 0), new Vector3(1, 1, 1), true).AddComponent<SpeedPickup>();
        make("TemporarySpeedPickup", "TemporarySpeedPickup", new Vector3(-10, 0, 0), new Vector3(1, 1, 1), true).AddComponent<TemporarySpeedPickup>();
        make("ProximityMine", "Untagged", new Vector3(6, 0, -6), new Vector3(3, 1, 3), true).AddComponent<ProximityMineController>();

        // The range box is a trigger because child always makes child boxes triggers.
        GameObject enemyTurret = make("EnemyTurret", "Turret", new Vector3(16, -2, 0), new Vector3(1.5f, 3, 1.5f));
        EnemyTurretController turretController = enemyTurret.AddComponent<EnemyTurretController>();
        turretController.boundary = child(enemyTurret, "TurretRange", Vector3.zero, new Vector3(14, 6, 14)).AddComponent<TurretBoundaryController>();
        turretController.gunController = child(enemyTurret, "TurretGun", new Vector3(0, 0.75f, 0)).AddComponent<TurretGunController>();
        turretController.gunController.firePoint = child(turretController.gunController.gameObject, "FirePoint", new Vector3(0, 0, 1.2f)).transform;

        BottomTeleportController bottom = make("BottomTeleporter", "BottomTeleporter", new Vector3(-14, 0, -6), new Vector3(2, 0.5f, 2), true).AddComponent<BottomTeleportController>();
        TopTeleportController top = make("TopTeleporter", "TopTeleporter", new Vector3(-14, 5, -16), new Vector3(2, 0.5f, 2), true).AddComponent<TopTeleportController>();
        // Each teleporter holds the other, so both links are set.
        bottom.top = top;
        top.bottom = bottom;
        GameObject platform = make("UpperPlatform", "Untagged", new Vector3(-14, 4.5f, -16), new Vector3(10, 0.5f, 10));
        // The platform is the only object given a Renderer here, so its line is the one that shows
        // an alpha.
        platform.AddComponent<Renderer>();
        platform.AddComponent<UpperPlatformController>();
        make("Boundary", "Untagged", Vector3.zero, new Vector3(60, 30, 60), true).AddComponent<DestroyByBoundary>();

        // Registering makes each prefab inactive, so it runs no messages, is skipped by screen and
        // by tag searches, and only its clones take part.
        prefab("Prefabs/Misc/ActivityRespawner", new GameObject("ActivityRespawner")).AddComponent<Respawner>();
        shot<GenericParticle>("GenericParticle", false);
        shot<MachineGunShotController>("Bullet", false);
        shot<ShotgunShotController>("ShotgunShot", false);
        shot<RailgunShotController>("RailGunBullet", false);
        // Shot boxes start at 0.3 cubed; this widens the push-back shot's box and the next line
        // makes the mine's box solid.
        shot<PushBackShotController>("PushBackShot", false).GetComponent<Collider>().size = new Vector3(2, 1, 0.5f);
        shot<MineController>("Mine", false).GetComponent<Collider>().isTrigger = false;
        shot<ClusterBombController>("cluster_bomb", true);
        shot<ClusterController>("cluster", true);

        // The bot is built with make and then registered, so it never appears in the scene itself.
        GameObject bot = prefab("Prefabs/Hazards/EnemyBot", make("EnemyBot", "Bot", Vector3.zero, new Vector3(1, 2, 1)));
        body(bot, 5);
        BotController botController = bot.AddComponent<BotController>();
        botController.agent = bot.AddComponent<NavMeshAgent>();
        botController.selectionBoundary = child(bot, "SelectionRange", Vector3.zero, new Vector3(30, 12, 30)).AddComponent<TurretBoundaryController>();
        botController.shootingBoundary = child(bot, "ShootingRange", Vector3.zero, new Vector3(12, 12, 12)).AddComponent<TurretBoundaryController>();
        botController.gunController = child(bot, "BotGun", new Vector3(0, 0.5f, 0)).AddComponent<BotGunController>();
        botController.gunController.firePoint = child(botController.gunController.gameObject, "FirePoint", Vector3.forward).transform;
    }

    /// <summary>
    /// Without a box no collider is added, and screen then skips the object unless it has a
    /// renderer; a box is solid unless trigger is true.
    /// </summary>
    static GameObject make(string name, string tag, Vector3 position, Vector3? box = null, bool trigger = false)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        if (box != null)
        {
            var collider = go.AddComponent<Collider>();
            collider.size = box.Value;
            collider.isTrigger = trigger;
        }
        return go;
    }

    // A child's box, where it has one, is a trigger.
    static GameObject child(GameObject parent, string name, Vector3 localPosition, Vector3? box = null)
    {
        // The child is made at the origin and parented before its local position is set, because
        // the parent setter keeps the local position; for example, Turret at (0, 0.5, 0) under a
        // tank at the origin sits at world (0, 0.5, 0).
        GameObject go = make(name, "Untagged", Vector3.zero, box, true);
        go.transform.parent = parent.transform;
        go.transform.localPosition = localPosition;
        return go;
    }

    static Rigidbody body(GameObject go, float drag, bool gravity = false)
    {
        var rigidbody = go.AddComponent<Rigidbody>();
        rigidbody.drag = drag;
        rigidbody.useGravity = gravity;
        return rigidbody;
    }

    static GameObject prefab(string path, GameObject go)
    {
        // Registering a path a second time replaces the earlier prefab.
        Resources.Register(path, go);
        return go;
    }

    static GameObject shot<T>(string name, bool gravity) where T : Component
    {
        // Each shot prefab has a trigger box of 0.3 on every side, drag 0, and gravity only when
        // asked for.
        GameObject go = prefab("Prefabs/bullets/" + name, make(name, "Untagged", Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f), true));
        body(go, 0, gravity);
        go.AddComponent<T>();
        return go;
    }

    // Reads one command, FRAMES LX LY RX RY [KEY ...], and runs it; returns the screen, a line
    // saying what is wrong, or null for a blank line or a comment.
    public static string run(string line)
    {
        // A null separator array splits on any whitespace, and RemoveEmptyEntries collapses runs
        // of it.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return null;
        if (words.Length < 5) return $"skipped \"{line.Trim()}\": a command is FRAMES LX LY RX RY [KEY ...]";
        // NumberStyles.None takes digits only, so "-1", "+3" and "1,000" are refused; 0 is
        // accepted, which sets input and prints the screen without a frame, leaving new key
        // presses for the next command's first frame.
        if (!int.TryParse(words[0], NumberStyles.None, CultureInfo.InvariantCulture, out int frames))
            return $"skipped \"{line.Trim()}\": FRAMES must be a whole number, not \"{words[0]}\"";
        var sticks = new float[4];
        // The four sticks are read with the invariant culture, so "0.5" and "-1e-1" parse but
        // "0,5" does not.
        for (int i = 0; i < 4; i++)
            if (!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out sticks[i]))
                return $"skipped \"{line.Trim()}\": \"{words[i + 1]}\" is not a number";
        var keys = new HashSet<KeyCode>();
        foreach (string word in words.Skip(5))
        {
            // Only exact, case-sensitive names pass; checking against the names keeps out numbers
            // such as "2", which Enum.Parse would otherwise accept.
            if (!Enum.GetNames(typeof(KeyCode)).Contains(word)) return $"skipped \"{line.Trim()}\": \"{word}\" is no KeyCode";
            keys.Add(Enum.Parse<KeyCode>(word));
        }
        // Axis values stay as set until a later command changes them.
        Input.SetAxis("LeftStickXAxis", sticks[0]);
        Input.SetAxis("LeftStickYAxis", sticks[1]);
        Input.SetAxis("RightStickXAxis", sticks[2]);
        Input.SetAxis("RightStickYAxis", sticks[3]);
        // Every key is set on each command, so keys that are not listed are released; a key listed
        // on two lines in a row goes down only once, on the first frame of the first line.
        foreach (KeyCode key in Enum.GetValues(typeof(KeyCode))) Input.SetKey(key, keys.Contains(key));
        // Input is set before the frames run, so a newly pressed key reads as down only during the
        // first of these frames.
        for (int i = 0; i < frames; i++) Engine.Frame();
        return screen();
    }

    // The HUD on one line, then a line for each active root object with a box or a renderer.
    public static string screen()
    {
        var lines = new List<(string name, string text)>();
        var counts = new Dictionary<string, int>();
        // Only active root objects are listed, in creation order; children such as fire points and
        // range boxes are never listed.
        foreach (GameObject go in Engine.Objects.Where(g => g.transform.parent == null && g.activeInHierarchy))
        {
            if (go.GetComponent<Collider>() == null && go.GetComponent<Renderer>() == null) continue;
            // Objects that share a name collapse into one entry at the first one's place; three
            // active objects named X print as the single line "X x3".
            if (counts.ContainsKey(go.name))
            {
                counts[go.name]++;
                continue;
            }
            counts[go.name] = 1;
            Vector3 p = go.transform.position;
            // Positions are printed to one decimal with a dot regardless of culture, for example
            // "Player (0.0, 0.0, 0.0) yaw 0".
            string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.0}, {2:0.0}, {3:0.0}) yaw {4}", go.name, p.x, p.y, p.z, yaw(go.transform));
            if (go.GetComponent<ActiveObject>() != null) line += " health " + go.GetComponent<ActiveObject>().getCurrentHealth();
            if (go.GetComponent<Renderer>() != null) line += " alpha " + go.GetComponent<Renderer>().material.color.a.ToString(CultureInfo.InvariantCulture);
            // This is the world yaw of the turret child, which includes the tank's own turn.
            if (go.GetComponent<PlayerController>() != null) line += " turret yaw " + yaw(go.GetComponent<PlayerController>().gunController.transform);
            lines.Add((go.name, line));
        }
        return string.Join(" | ", hud.Select(t => t.text)) + "\n" +
            string.Join("\n", lines.Select(l => counts[l.name] > 1 ? l.name + " x" + counts[l.name] : l.text));
    }

    /// <summary>
    /// The stub's eulerAngles.y lies in [0, 360), but rounding can reach 360, and the % 360 folds
    /// that back to 0; for example, 359.6 rounds to 360 and prints 0.
    /// </summary>
    static int yaw(Transform t) => (int)Math.Round(t.eulerAngles.y) % 360;
}
