// Stand-in for the Unity engine, not the engine itself: the built-in components and services that
// the game's scripts call. Nothing is drawn or heard: the host prints what is shown, and an
// AudioSource prints what it plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Font : Object { }

    public class AudioClip : Object { }

    public class Renderer : Behaviour { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.Objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        /// <summary>Screen pixels to world units for an unrotated orthographic camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        internal abstract Vector2 HalfSize { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 HalfSize => size * 0.5f;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 HalfSize => new Vector2(radius, radius);
    }

    public class Collision2D { }

    /// <summary>A body of mass 1 with no gravity; forces added in a frame act in its physics step.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        Vector2 force;

        /// <summary>
        /// The position is ignored here, so an off-center force turns nothing, unlike Unity, where
        /// it also adds torque.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position) => this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);

        internal void Step(float deltaTime)
        {
            velocity = new Vector2(velocity.x + force.x * deltaTime, velocity.y + force.y * deltaTime);
            force = Vector2.zero;
            transform.position = transform.position + (Vector3)(velocity * deltaTime);
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound: {clip?.name} at volume {AudioListener.volume * volume:0.##}");
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1024 by 768 here, unlike Unity, which reports the window's actual
        /// size.
        /// </summary>
        public static int width => 1024;
        public static int height => 768;
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public RectOffset border;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            border = other.border;
            normal = new GUIStyleState { textColor = other.normal.textColor };
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        /// <summary>Records the label's text for this frame.</summary>
        public static void Label(Rect position, string text, GUIStyle style) => Engine.labels.Add(text);
    }

    /// <summary>
    /// What the host holds for a frame: key codes and the gamepad's button names as they are, an
    /// axis as Name=value and the mouse as MouseN@X,Y.
    /// </summary>
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        public static void Hold(params string[] words)
        {
            held = new HashSet<string>();
            axes.Clear();
            foreach (string word in words)
            {
                string[] axis = word.Split('='), mouse = word.Split('@');
                if (axis.Length == 2) axes[axis[0]] = float.Parse(axis[1]);
                else held.Add(mouse[0]);
                if (mouse.Length == 2)
                {
                    float[] at = mouse[1].Split(',').Select(float.Parse).ToArray();
                    mousePosition = new Vector3(at[0], at[1], 0);
                }
            }
        }

        internal static void EndFrame() => before = held;

        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !before.Contains(key.ToString());
        public static bool GetButton(string name) => held.Contains(name);
        /// <summary>
        /// An axis that isn't held reads 0 here, whatever its name; Unity throws an
        /// ArgumentException for an axis not set up in its input settings.
        /// </summary>
        public static float GetAxisRaw(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static bool GetMouseButton(int button) => held.Contains("Mouse" + button);
    }

    public static class Application
    {
        public static bool isWebPlayer;
        public static string persistentDataPath = ".";

        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingScene = name;
        public static void LoadLevel(int index) => Engine.pendingScene = Engine.SceneAt(index);
        public static void Quit() => Engine.quit = true;
        /// <summary>
        /// Only prints the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Reads the Resources folder beside the program: one asset a file, named after it.</summary>
    public static class Resources
    {
        static string Folder(string path) => Path.Combine(AppContext.BaseDirectory, "Resources", path);

        public static Object Load(string path, Type type)
        {
            string folder = Folder(Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            if (file == null) return null;
            // Only the file's presence counts: the asset is a blank object of the asked type with
            // the file's name, while Unity reads the file's content.
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string folder = Folder(path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }

    /// <summary>Public fields to and from JSON; malformed text throws ArgumentException.</summary>
    public static class JsonUtility
    {
        /// <summary>
        /// Public properties are written as well as fields here, which Unity's JsonUtility leaves
        /// out.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object o) => JsonSerializer.Serialize(o, o.GetType(), options);

        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException(e.Message, e); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) => Application.LoadLevel(name);
    }
}
