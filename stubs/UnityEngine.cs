// A stand-in for the Unity engine, not the engine: only the members that the two scripts and the
// console player in example/ call. Unity can't run here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour { }

    public class Texture { }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; }
        public GameObject(string name) { this.name = name; }

        public void SetActive(bool value) { activeSelf = value; }
    }

    public class Transform { public Vector3 position; }

    public class Camera
    {
        public static Camera main;
        public float orthographicSize;
        public Transform transform = new Transform();
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public float magnitude => MathF.Sqrt(x * x + y * y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public enum TouchPhase { Moved }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input { public static Touch[] touches = new Touch[0]; }

    public static class Time { public static float deltaTime; }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Application
    {
        // Quit only sets this, and the player ends on it, as the engine quits after the frame.
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }
    }

    public static class PlayerPrefs
    {
        // Keys stay in this file in the working folder, so a save outlives the run.
        const string file = "PlayerPrefs.txt";

        static Dictionary<string, string> Read() =>
            File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new();

        static void Write(string key, string value)
        {
            var keys = Read();
            keys[key] = value;
            File.WriteAllLines(file, keys.Select(p => p.Key + "=" + p.Value));
        }

        public static void SetInt(string key, int value) => Write(key, value.ToString());
        public static int GetInt(string key) => int.Parse(Read().GetValueOrDefault(key, "0"));
        public static void SetString(string key, string value) => Write(key, value);
        public static string GetString(string key, string defaultValue = "") => Read().GetValueOrDefault(key, defaultValue);
    }
}

namespace UnityEngine.UI
{
    public class RawImage { public Texture texture; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for: the player loads it once the call is over, as the engine does.
        public static string requested;

        public static void LoadScene(string sceneName) { requested = sceneName; }
    }
}
