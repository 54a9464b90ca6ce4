// Stand-in for the Unity engine, which is not part of this project: its plain types, PlayerPrefs,
// audio, renderers, physics parts and UI components, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Color
    {
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class GUI
    {
        /// <summary>True once, in the frame the host clicks the button with this label.</summary>
        public static bool Button(Rect position, string text)
        {
            if (Host.guiClick != text)
            {
                return false;
            }
            Host.guiClick = null;
            return true;
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Host.loadedScene; }
        }

        public static void LoadLevel(int index)
        {
            Host.LoadScene(index);
        }

        public static void LoadLevel(string name)
        {
            Host.LoadScene(name);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Host.Quit();
        }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
        }
    }

    /// <summary>Ints and strings; kept in the host's file, one "key=value" a line, strings quoted.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                {
                    string key = line.Substring(0, line.IndexOf('=')).Trim(), value = line.Substring(line.IndexOf('=') + 1).Trim();
                    values[key] = value.StartsWith("\"") ? value.Trim('"') : (object)int.Parse(value);
                }
            }
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + (p.Value is string ? "\"" + p.Value + "\"" : p.Value)));
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class MeshRenderer : Component
    {
        public Material material;

        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }
    }

    public class Skybox : Behaviour
    {
    }

    public class Light : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>Prints a line naming each clip it starts or stops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("Audio plays " + clip + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("Audio stops " + clip);
        }

        public void PlayOneShot(AudioClip once)
        {
            Console.WriteLine("Audio plays " + once + " once");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1f;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }

        public void SetNativeSize()
        {
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.SceneName(Host.loadedScene) };
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
}
