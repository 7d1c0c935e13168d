// Stand-in for the Unity engine's PlayerPrefs and Resources: one file a key under PlayerPrefs/, resources beside the binary.
using System;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string Folder = "PlayerPrefs";

        public static string GetString(string key)
        {
            string path = Path.Combine(Folder, key);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, key), value);
        }
    }

    public class TextAsset
    {
        public string text;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            T asset = new T();
            // A missing resource throws here, where Unity's Resources.Load returns null.
            asset.text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"));
            return asset;
        }
    }
}
