using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the arena as the start does: loads its scene and runs command lines.
static class Play
{
    public const string Fire = "Joystick1Button8";

    public static string Start(params string[] commands)
    {
        Arena.load();
        return Then(commands);
    }

    public static string Then(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands) screen = Arena.run(command);
        return screen;
    }

    // Presses the switch button the given number of times.
    public static string SwitchWeapon(int times)
    {
        string screen = null;
        for (int i = 0; i < times; i++) screen = Then("1 0 0 0 0 JoystickButton2", "1 0 0 0 0");
        return screen;
    }

    // Runs the command one frame at a time and returns, for each new object of that name, the
    // frame on which it appeared.
    public static List<int> ShotFrames(string name, int frames, string command)
    {
        var seen = new HashSet<GameObject>(Engine.Objects);
        var shots = new List<int>();
        for (int frame = 1; frame <= frames; frame++)
        {
            Then("1 " + command);
            shots.AddRange(Engine.Objects.Where(g => g.name == name && seen.Add(g)).Select(g => frame));
        }
        return shots;
    }

    // The distance on the ground, leaving out the height.
    public static float Across(Vector3 a, Vector3 b) => Vector2.Distance(new Vector2(a.x, a.z), new Vector2(b.x, b.z));

    public static PlayerController Player => GameObject.FindGameObjectWithTag("Player")?.GetComponent<PlayerController>();

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    public static int Count(string name) => Engine.Objects.Count(g => g.name == name && g.activeInHierarchy);

    public static int Health(string name) => Find(name).GetComponent<ActiveObject>().getCurrentHealth();
}
