// Stand-ins for the small types of the Unity engine that the game calls: maths, time, random,
// input, screen, application, log, animation, 2D bodies, resources, sound and leaderboards.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max is left out, as in Unity
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool multiTouchEnabled;

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keyDown == key;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public enum RuntimePlatform
    {
        OSXPlayer, IPhonePlayer, LinuxPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Animator : Component
    {
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();

        public static int StringToHash(string name)
        {
            return name.GetHashCode();
        }

        public void SetBool(int id, bool value)
        {
            bools[id] = value;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector3 velocity;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Resources
    {
        // The T components of the prefabs that the host registered under path.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Engine.resources[path].Select(go => go.GetComponent<T>()).ToArray();
        }
    }

    // Sound is not played: the clip's name is printed.
    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip sound)
        {
            Console.WriteLine("[sound] " + sound.name);
        }
    }

    // Leaderboards: the best score of each board is kept here, and every report succeeds.
    public static class Social
    {
        public static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.ContainsKey(board) || best[board] < score)
            {
                best[board] = score;
            }
            callback(true);
        }
    }
}
