// Stand-in for the Unity engine, not Unity itself: the values, components and services that the
// game's scripts use, kept in memory. What would be on a phone's screen is printed.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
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

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public override string ToString()
        {
            return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")";
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        /// <summary>
        /// Degrees about z, then x, then y, as Unity turns them.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double h = Math.PI / 360;
            double cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h);
            double cz = Math.Cos(z * h), sz = Math.Sin(z * h);
            return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Sprite
    {
        public string name;
        public Bounds bounds;

        /// <summary>
        /// Unity's Sprite has no public constructor and is made with Sprite.Create; here the size
        /// in units is given directly.
        /// </summary>
        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds.size = new Vector3(width, height, 0);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            // Any active object with a Camera counts here, where Unity's Camera.main takes only an
            // enabled camera tagged MainCamera.
            get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public float speed = 1;
        public string state;

        public bool GetBool(string name)
        {
            bool value;
            // An unset name gives false silently here, where Unity also logs a warning that the
            // parameter does not exist.
            return bools.TryGetValue(name, out value) && value;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            ints[name] = value;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            // Only the state name is kept; layer and normalizedTime are ignored, and nothing
            // plays.
            state = stateName;
        }
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, where Unity turns it false when the clip ends.
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled)
            {
                Console.WriteLine(message);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Only the host moves these fields, where in Unity deltaTime and time are read-only and
        /// advance each frame.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
    }

    public static class Random
    {
        /// <summary>
        /// A plain field, so that a test can put in its own.
        /// </summary>
        public static System.Random generator = new System.Random();

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    /// <summary>
    /// Saved values, kept in memory and written to a file on Save. The file is read back at the
    /// first use after a start, so progress lasts between launches.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            Application.identifier, "PlayerPrefs.txt");

        /// <summary>
        /// Null until the first use reads the file.
        /// </summary>
        public static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return HasKey(key) ? int.Parse(Values[key]) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return HasKey(key) ? Values[key] : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static string identifier = "YOUR_BUNDLE_ID";

        /// <summary>
        /// The phone's network, set by the host.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public enum ScreenOrientation
    {
        Portrait
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here, where Unity reports the real screen.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static ScreenOrientation orientation;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// The machine's name here, not Unity's per-device identifier.
        /// </summary>
        public static readonly string deviceUniqueIdentifier = Environment.MachineName;
    }

    public static class Resources
    {
        /// <summary>
        /// A Sprite from Resources/path.png beside the program, 100 pixels a unit; null where there
        /// is no such file.
        /// </summary>
        public static object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            // Any type but Sprite gives null here, where Unity loads whichever asset type is asked
            // for.
            if (systemTypeInstance != typeof(Sprite) || !File.Exists(file))
            {
                return null;
            }
            // A PNG holds its width and height big-endian at bytes 16 and 20.
            byte[] png = File.ReadAllBytes(file);
            return new Sprite(Path.GetFileName(path), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)) / 100f,
                BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) / 100f);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}
