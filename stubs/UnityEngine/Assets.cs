// Stand-in for the Unity engine (not Unity's code): assets (Resources, sprites, textures, WWW,
// materials, renderers, audio) and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using StbImageSharp;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = "" };
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1f;
        public AudioClip clip;

        /// <summary>The speaker's part: an unmuted Play writes a line naming the clip.</summary>
        public void Play()
        {
            if (!mute && clip != null) Console.WriteLine("[sound] " + clip.name);
        }
    }

    /// <summary>Loads a picture from a file:// (or http) URL; a texture from a file keeps the file's name.</summary>
    public class WWW : CustomYieldInstruction
    {
        public string error { get; private set; }
        public Texture2D texture { get; private set; }
        /// <summary>The picture is read in the constructor, so it never keeps a coroutine waiting.</summary>
        public override bool keepWaiting { get { return false; } }

        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                byte[] bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : new HttpClient().GetByteArrayAsync(uri).Result;
                ImageInfo? info = ImageInfo.FromStream(new MemoryStream(bytes));
                if (info == null) throw new InvalidDataException("not a picture");
                texture = new Texture2D { name = Path.GetFileName(uri.LocalPath), width = info.Value.Width, height = info.Value.Height };
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host registers an asset under its path; a GameObject leaves the scene and becomes a prefab.</summary>
        public static void Register(string path, Object asset)
        {
            GameObject go = asset as GameObject;
            if (go != null) MakeAsset(go);
            assets[path] = asset;
        }

        static void MakeAsset(GameObject go)
        {
            go.isAsset = true;
            World.objects.Remove(go);
            foreach (Transform t in go.transform.children) MakeAsset(t.gameObject);
        }

        public static Object Load(string path)
        {
            Object found;
            return assets.TryGetValue(path, out found) ? found : null;
        }

        /// <summary>A Sprite or Material that nothing registered is a blank placeholder named after its path.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!assets.ContainsKey(path) && (typeof(T) == typeof(Sprite) || typeof(T) == typeof(Material)))
            {
                Object blank = (Object)Activator.CreateInstance(typeof(T));
                blank.name = path;
                assets[path] = blank;
            }
            return Load(path) as T;
        }
    }

    /// <summary>Kept in memory, and in the file that the environment variable PLAYERPREFS names
    /// (read at start, written on each change), one "KEY:int=1" or "KEY:float=0.5" a line.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static readonly string file = Environment.GetEnvironmentVariable("PLAYERPREFS");

        static PlayerPrefs()
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int colon = line.IndexOf(':'), eq = line.IndexOf('=');
                if (colon < 0 || eq < colon) continue;
                string value = line.Substring(eq + 1);
                if (line.Substring(colon + 1, eq - colon - 1) == "float") prefs[line.Substring(0, colon)] = float.Parse(value, CultureInfo.InvariantCulture);
                else prefs[line.Substring(0, colon)] = int.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        static void Set(string key, object value)
        {
            prefs[key] = value;
            if (string.IsNullOrEmpty(file)) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> p in prefs)
                lines.Add(p.Key + (p.Value is float ? ":float=" + ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : ":int=" + p.Value));
            File.WriteAllLines(file, lines);
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }

        public static int GetInt(string key)
        {
            object v;
            return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0;
        }

        public static float GetFloat(string key)
        {
            object v;
            return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f;
        }
    }
}
