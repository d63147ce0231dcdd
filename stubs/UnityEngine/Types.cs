// Stand-in for the Unity engine: values, assets, the engine's services and its plain components.
using System;
using System.IO;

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

        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({this.x:F1}, {this.y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({this.x:F1}, {this.y:F1}, {this.z:F1})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Rect rect;
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Mesh : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object { }

    public static class Resources
    {
        /// <summary>The Resources folder, as the build copies it beside the program.</summary>
        public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Sprite from .png, TextAsset from .json, AudioClip from .wav, GameObject from .prefab; else null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(folder, path);
            Object asset = null;
            if (typeof(T) == typeof(Sprite) && File.Exists(file + ".png"))
            {
                // The PNG header holds the width and height as big-endian numbers at bytes 16 and 20.
                byte[] png = File.ReadAllBytes(file + ".png");
                asset = new Sprite { rect = new Rect(0, 0, png[18] << 8 | png[19], png[22] << 8 | png[23]) };
            }
            else if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".json")) asset = new TextAsset { text = File.ReadAllText(file + ".json") };
            else if (typeof(T) == typeof(AudioClip) && File.Exists(file + ".wav")) asset = new AudioClip();
            else if (typeof(T) == typeof(GameObject) && File.Exists(file + ".prefab"))
            {
                // The prefab is a blank placeholder: an empty object that is not part of the scene.
                var go = new GameObject();
                Engine.roots.Remove(go);
                asset = go;
            }
            if (asset != null) asset.name = Path.GetFileName(path);
            return (T)asset;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// Prints to standard output with an "Error: " prefix, which the tests match on; Unity logs
        /// the message at error level without such a prefix.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier =>
            File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
    }

    public static class Application
    {
        /// <summary>
        /// A writable static field here, so code can switch play mode off; in Unity it is a
        /// read-only property.
        /// </summary>
        public static bool isPlaying = true;
        public static string productName = "Game";
        /// <summary>
        /// Built from local application data and productName only; Unity's path also holds the
        /// company name and on Windows sits under LocalLow.
        /// </summary>
        public static string persistentDataPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), productName);

        /// <summary>There is no browser here, so the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        /// <summary>Answers on the next frame with the device's id.</summary>
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback callback)
        {
            // Returns true on every call and passes the device id with tracking on; Unity returns
            // false on platforms without an advertising identifier.
            Engine.nextFrame.Add(() => callback(SystemInfo.deviceUniqueIdentifier, true, ""));
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state that plays.</summary>
        public string state { get; private set; }

        /// <summary>
        /// Only records the state name for Describe; unlike Unity's Animator, nothing is animated.
        /// </summary>
        public void Play(string stateName) => this.state = stateName;

        internal override string Describe() => this.state == null ? null : "playing " + this.state;
    }

    /// <summary>There is no sound device, so what plays is printed.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => Console.WriteLine("Sound: " + this.clip.name + (this.loop ? " (loop)" : ""));

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);

        internal override string Describe() => this.loop && this.clip != null ? "music " + this.clip.name : null;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;

        internal override string Describe() => this.sprite == null ? null : "[" + this.sprite.name + "]";
    }

    public class CanvasRenderer : Component
    {
        public bool cull;

        /// <summary>What the renderer was handed to draw.</summary>
        public Mesh mesh { get; private set; }
        public Texture texture { get; private set; }

        public void SetMesh(Mesh mesh) => this.mesh = mesh;

        public void SetTexture(Texture texture) => this.texture = texture;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class ExecuteInEditMode : Attribute { }

    public class DisallowMultipleComponent : Attribute { }

    /// <summary>AddComponent adds the required component first when the object lacks it.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) => this.type = type;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Ends the current scene's objects and builds the named scene on the next frame.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
