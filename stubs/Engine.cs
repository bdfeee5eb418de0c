// Stand-in for the Unity engine's player loop, time, coroutines, scenes, input and application.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine{
    // The frame loop that the host runs, over the objects of the current scene
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>The active objects of the current scene.</summary>
        public static List<GameObject> Active()
        {
            return objects.Where(go => go.activeInHierarchy).ToList();
        }

        /// <summary>Runs one frame of step seconds.</summary>
        public static void Frame(float step)
        {
            // A scene asked for since the last frame replaces the current one
            if (SceneManagement.SceneManager.pending != null)
            {
                string scene = SceneManagement.SceneManager.pending;
                SceneManagement.SceneManager.pending = null;
                foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList()) Object.Destroy(go);
                coroutines.Clear();
                SceneManagement.SceneManager.build(scene);
            }
            Time.deltaTime = step;
            Time.time += step;
            Time.frameCount++;
            Wake();
            // Update on every active script, then the coroutines whose wait is over
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.gameObject.activeInHierarchy) Call(script, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.frame < Time.frameCount && Time.time >= coroutine.resumeAt)
                {
                    coroutines.Remove(coroutine);
                    Resume(coroutine);
                }
            }
            // What the frame made is set up before the next one, as the engine does before its first Update
            Wake();
        }

        // Runs a coroutine to its next yield and keeps it waiting; one that ends gives null
        internal static Coroutine Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext()) return null;
            coroutine.resumeAt = Time.time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            coroutine.frame = Time.frameCount;
            coroutines.Add(coroutine);
            return coroutine;
        }

        // Awake on every new active script, then Start, until no new one is left
        static void Wake()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(s => !s.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour script in fresh.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
                foreach (MonoBehaviour script in fresh.Where(s => s.gameObject.activeInHierarchy))
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        // Calls the script's message method of that name, public or not, if it has one
        static void Call(MonoBehaviour script, string message)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            script.GetType().GetMethod(message, flags, null, System.Type.EmptyTypes, null)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    // Game time
    public static class Time
    {
        /// <summary>The current frame's step in seconds.</summary>
        public static float deltaTime;
        internal static float time;
        internal static int frameCount;
    }

    // A running routine
    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal int frame;
    }

    // Yielded by a routine to wait that many seconds of game time; 0 waits for the next frame
    public class WaitForSeconds
    {
        internal float seconds;

        /// <summary>A wait of seconds.</summary>
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Where the pointer is; the host sets it
    public static class Input
    {
        /// <summary>The pointer's position on the screen.</summary>
        public static Vector3 mousePosition;
    }

    // The running program
    public static class Application
    {
        /// <summary>Set by Quit; the host ends the program.</summary>
        public static bool quitRequested;

        /// <summary>Ends the program.</summary>
        public static void Quit()
        {
            quitRequested = true;
        }
    }

    // Random numbers
    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>A whole number from min to max - 1; min where max is not above it.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }

    // Math helpers
    public static class Mathf
    {
        /// <summary>Positive infinity.</summary>
        public const float Infinity = float.PositiveInfinity;

        /// <summary>The largest whole number not above f.</summary>
        public static float Floor(float f)
        {
            return (float)System.Math.Floor(f);
        }

        /// <summary>value kept within min and max.</summary>
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>value kept within min and max.</summary>
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    // A point or a direction
    public struct Vector3
    {
        /// <summary>The coordinates.</summary>
        public float x, y, z;

        /// <summary>A vector of these coordinates.</summary>
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>The sum.</summary>
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        /// <summary>The difference.</summary>
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    // A rotation, kept as angles in degrees
    public struct Quaternion
    {
        /// <summary>The rotation's angles around x, y and z.</summary>
        public Vector3 eulerAngles;
    }
}

namespace UnityEngine.SceneManagement{
    // Loads scenes; the host says how each is built
    public static class SceneManager
    {
        /// <summary>Builds the objects of the scene of that name; set by the host.</summary>
        public static System.Action<string> build;
        internal static string pending;

        /// <summary>The current scene's objects go and the named scene is built, at the next frame.</summary>
        public static void LoadScene(string name)
        {
            pending = name;
        }
    }
}
