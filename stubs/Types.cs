// A stand-in of the Unity engine that lets these scripts run off the engine: values, time, random
// numbers, the log, attributes, physics bodies, the animator and audio. There is no rendering or
// sound device: the animator and audio print what they would do.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 0.02 seconds here, unlike Unity, where deltaTime is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Console.WriteLine("Animator trigger: " + name);
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // The length, channels, frequency and stream arguments are ignored and the clip holds
            // only a name, unlike Unity, which allocates sample data for the clip.
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume, pitch;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("Audio plays: " + clip.name);
        }
    }
}
