// Stand-in for the Unity engine: Application and its folders, PlayerPrefs (kept in a file so
// progress survives a restart), Resources (blank placeholders), Screen, Debug and SceneManager.
// The folders lie under $UNITY_DATA_DIR, or ~/.local/share/unity-stand-in when it is not set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public enum SystemLanguage { English, Korean }

    public static class Application
    {
        static string Folder(string name)
        {
            string root = Environment.GetEnvironmentVariable("UNITY_DATA_DIR");
            if (string.IsNullOrEmpty(root))
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");
            return Directory.CreateDirectory(Path.Combine(root, name)).FullName;
        }

        /// <summary>
        /// Both values are fixed here, while Unity reports the running platform and the device's
        /// language; this stub never returns Korean.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static string dataPath => Folder("Data");
        public static string persistentDataPath => Folder("persistent");
        public static string streamingAssetsPath => Folder("StreamingAssets");

        /// <summary>
        /// Only logs, while Unity's Quit closes the player.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");

        public static void LoadLevel(string name) => Host.LoadScene(name);
    }

    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }

        static Store store;
        static string storePath;

        static Store Current()
        {
            string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
            if (path != storePath)
            {
                storePath = path;
                store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
            }
            return store;
        }

        static void Save() => File.WriteAllText(storePath, JsonSerializer.Serialize(store));

        public static int GetInt(string key, int defaultValue = 0) => Current().ints.TryGetValue(key, out int v) ? v : defaultValue;
        /// <summary>
        /// Each SetInt or SetString writes the whole store to disk at once, while Unity keeps
        /// changes in memory until PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { Current().ints[key] = value; Save(); }
        public static string GetString(string key, string defaultValue = "") => Current().strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetString(string key, string value) { Current().strings[key] = value; Save(); }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> loaded = new Dictionary<(Type, string), Object>();

        // Art and sound are not shipped: each path gives a blank asset of the asked type, named after it.
        public static Object Load(string path) => Load<GameObject>(path);

        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue((typeof(T), path), out Object asset))
            {
                asset = typeof(T) == typeof(GameObject) ? Host.Prefab(path) : (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = path;
                loaded[(typeof(T), path)] = asset;
            }
            return (T)asset;
        }

        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };

        internal static void Reset() => loaded.Clear();
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static int sleepTimeout { get; set; }
        /// <summary>
        /// The fullscreen flag is ignored, unlike Unity.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
        internal static void Reset() { width = 1920; height = 1080; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the end of the frame: every object not kept by DontDestroyOnLoad goes.
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.LoadScene(sceneName);
    }
}
