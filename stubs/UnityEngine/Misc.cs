// Stand-in for the Unity engine: time, input, resources, random numbers and the small classes
// that the scripts name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // One frame is one fixed step of 0.02 s.
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode { JoystickButton2, JoystickButton5, JoystickButton7, JoystickButton8, Joystick1Button8 }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        // Joystick 1's button 8 is also button 8 of any joystick.
        public static bool GetKeyDown(KeyCode key) => down.Contains(key) || key == KeyCode.JoystickButton8 && down.Contains(KeyCode.Joystick1Button8);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key) || key == KeyCode.JoystickButton8 && up.Contains(KeyCode.Joystick1Button8);

        // Host side: a key that changes goes down or up on the next frame.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed && held.Remove(key)) up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            axes.Clear();
            held.Clear();
            EndFrame();
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            GameObject prefab = prefabs[path];
            return systemTypeInstance == typeof(GameObject) ? prefab : prefab.GetComponent(systemTypeInstance);
        }

        // Host side: a prefab is an inactive object that is never updated itself.
        public static void Register(string path, GameObject prefab)
        {
            prefab.active = false;
            prefab.isPrefab = true;
            prefabs[path] = prefab;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random(0);

        public static void InitState(int seed) => generator = new System.Random(seed);

        // The upper bound is left out; either bound may be the larger.
        public static int Range(int minInclusive, int maxExclusive) =>
            minInclusive <= maxExclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive - generator.Next(minInclusive - maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        // Nothing is drawn here.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour { }
}
