// Stand-in for Unity's assets and their services: Resources reads the output's Resources folder
// and the host's prefabs, PlayerPrefs keeps a file, AudioSource prints instead of sounding.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Rect rect;

        /// <summary>The pivot is not kept: nothing is drawn.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect, name = texture.name };
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"[audio] {gameObject.name}: play {clip?.name}{(loop ? " (loop)" : "")} volume {volume}");
        }

        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine($"[audio] {gameObject.name}: one shot {oneShot?.name}");

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine($"[audio] {gameObject.name}: stop {clip?.name}");
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>A prefab the host added, else Resources/path.json or .txt as a TextAsset, or .png
        /// as a Texture2D of the file's size; null for anything else.</summary>
        public static Object Load(string path)
        {
            if (prefabs.TryGetValue(path, out var prefab)) return prefab;
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var name = Path.GetFileName(path);
            foreach (var ext in new[] { ".json", ".txt" })
                if (File.Exists(file + ext)) return new TextAsset { name = name, text = File.ReadAllText(file + ext) };
            if (!File.Exists(file + ".png")) return null;
            var head = new byte[24];
            using (var stream = File.OpenRead(file + ".png")) stream.ReadExactly(head);
            return new Texture2D(BigEndian(head, 16), BigEndian(head, 20)) { name = name };
        }

        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
    }

    /// <summary>Strings kept in the file Engine.PrefsPath, read and written on each call.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> Read() => File.Exists(Engine.PrefsPath)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Engine.PrefsPath))
            : new Dictionary<string, string>();

        public static string GetString(string key) => Read().TryGetValue(key, out var value) ? value : "";

        public static void SetString(string key, string value)
        {
            var all = Read();
            all[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Engine.PrefsPath));
            File.WriteAllText(Engine.PrefsPath, JsonSerializer.Serialize(all));
        }
    }
}
