// A stand-in for the Unity engine: the built-in components and static services the scripts call.
// Physics is plain: colliders touch when their distance is at most the sum of their radii.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    // Moves its object by velocity each frame.
    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity changes only when a script sets it: there is no gravity, drag or collision
        /// response here, while a Unity Rigidbody falls under gravity by default.
        /// </summary>
        public Vector3 velocity;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // No sound plays, and isPlaying stays true until Stop, while in Unity it turns false
            // when a non-looping clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // Plays one clip at a time, by name.
    public class Animation : Behaviour
    {
        string playing;

        public void Play(string animation)
        {
            // Any name becomes the playing clip and stays so until stopped, while Unity plays only
            // a clip the component holds, and a non-looping clip ends by itself.
            playing = animation;
        }

        public void Stop(string name)
        {
            if (playing == name)
            {
                playing = null;
            }
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        internal override void Copied()
        {
            bools = new Dictionary<string, bool>(bools);
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override void Copied()
        {
            material = new Material { mainTextureOffset = material.mainTextureOffset };
        }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g == null ? null : g.GetComponent<Camera>();
            }
        }
    }

    // Nothing is drawn outside an editor.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    // Walks straight toward its destination at its speed while not stopped.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination;
        bool stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        public void Stop()
        {
            stopped = true;
        }

        public void Resume()
        {
            stopped = false;
        }

        internal void Walk(float deltaTime)
        {
            if (!hasDestination || stopped)
            {
                return;
            }
            Vector3 d = destination - transform.position;
            float step = speed * deltaTime;
            transform.position = d.magnitude <= step ? destination : transform.position + d * (step / d.magnitude);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return EngineHost.deltaTime; }
        }

        public static float time
        {
            get { return (float)EngineHost.time; }
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }

        // The top is left out.
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }

    public enum KeyCode
    {
        None,
        Space,
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow
    }

    public static class Input
    {
        static readonly Dictionary<string, KeyCode> names = new Dictionary<string, KeyCode>
        {
            { "space", KeyCode.Space }, { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow },
            { "right", KeyCode.RightArrow }, { "left", KeyCode.LeftArrow }
        };

        public static bool GetKey(KeyCode key)
        {
            return EngineHost.held.Contains(key);
        }

        public static bool GetKey(string name)
        {
            return GetKey(names[name]);
        }

        // True on the first frame a key is held.
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.held.Contains(key) && !EngineHost.heldBefore.Contains(key);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        // Loads at the end of the frame; scenes are not written, so only kept objects remain.
        public static void LoadLevel(string name)
        {
            EngineHost.levelToLoad = name;
        }
    }
}
