// Stand-in for the Unity engine (UnityEngine): Application, Debug, PlayerPrefs kept in a file, Random,
// QualitySettings, Screen, audio, Animator, cameras, canvases, renderers and SceneManager.sceneLoaded.
// Plain state that a host reads and sets; audio only keeps time, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static string loadedLevelName { get; private set; } = "";
        public static int loadedLevel { get; private set; }
        public static bool isPlaying { get; private set; } = true;

        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        public static void LoadLevel(int index) { LoadLevel(Engine.LevelName(index)); }

        public static void Quit()
        {
            foreach (var g in Engine.Live())
                foreach (var c in g.components.ToArray()) Engine.Call(c, "OnApplicationQuit");
            isPlaying = false;
        }

        /// <summary>
        /// This only logs the address. Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        internal static void Loaded(string name, int index)
        {
            loadedLevelName = name;
            loadedLevel = index;
        }

        internal static void Restart()
        {
            Loaded("", 0);
            isPlaying = true;
            logMessageReceived = null;
        }

        internal static void Log(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(text);
            if (logMessageReceived != null) logMessageReceived(text, "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message, LogType.Log); }
        public static void LogError(object message) { Application.Log(message, LogType.Error); }
    }

    /// <summary>Values are kept in PlayerPrefs.json in the working folder, so the next start reads them back.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.json";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = System.IO.File.Exists(File)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
                        : new Dictionary<string, string>();
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Every Set rewrites the whole file at once. Unity keeps changes in memory until
            // PlayerPrefs.Save or a normal quit.
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(values));
        }

        static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int v;
            // Values are stored as untyped strings, so a key set with SetFloat(3) reads back 3
            // through GetInt. Unity keeps the type and would return the default.
            return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            float v;
            return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }

        public static void DeleteAll()
        {
            Values.Clear();
            System.IO.File.Delete(File);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        /// <summary>
        /// NextDouble never reaches 1, so max itself is never returned. Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;

        /// <summary>
        /// The fullscreen argument is ignored and the size applies at once. Unity also sets the
        /// fullscreen state and switches only after the current frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public sealed class Sprite : Object { }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        public Material[] materials { get; set; } = { new Material() };
        /// <summary>
        /// This returns the shared first material itself. Unity's Renderer.material hands out a
        /// copy made for this renderer.
        /// </summary>
        public Material material { get { return materials[0]; } }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Camera : Behaviour { }

    public class AudioListener : Behaviour { }

    public class Canvas : Behaviour { }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float time { get; set; }
        public bool isPlaying { get; private set; }
        bool paused, oneShot;

        /// <summary>Plays the clip from a new object at the position, destroyed once the clip has ended.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.oneShot = true;
            source.Play();
        }

        /// <summary>A paused source resumes at its time; a playing, stopped or ended one starts the clip at 0.</summary>
        public void Play()
        {
            if (!paused) time = 0;
            paused = false;
            isPlaying = clip != null;
        }

        /// <summary>Pauses a playing source and keeps its time.</summary>
        public void Pause()
        {
            paused |= isPlaying;
            isPlaying = false;
        }

        internal void Advance(float seconds)
        {
            if (!isPlaying || !enabled) return;
            time += seconds;
            if (time < clip.length) return;
            time = 0;
            isPlaying = false;
            if (oneShot) Destroy(gameObject);
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        string state;

        public void Play(string stateName) { state = stateName; }
        /// <summary>
        /// layerIndex is ignored: there is one layer, holding whatever name Play last set.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex) : this()
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; private set; }
        public int buildIndex { get; private set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Raise(Scene scene) { if (sceneLoaded != null) sceneLoaded(scene, LoadSceneMode.Single); }
        internal static void Clear() { sceneLoaded = null; }
    }
}

namespace UnityEngine.SocialPlatforms { }
