// Stand-in for the Unity engine: levels, links, sounds and saved ints. Levels, links and sounds are
// only recorded in the player's log; PlayerPrefs keeps its ints in a file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel;

        /// <summary>
        /// Only logged: no scene is loaded and loadedLevel is not updated, unlike Unity, where
        /// LoadLevel loads the scene.
        /// </summary>
        public static void LoadLevel(string name) { Player.Log("LoadLevel " + name); }
        public static void LoadLevel(int index) { Player.Log("LoadLevel " + index); }
        public static void OpenURL(string url) { Player.Log("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Read()
        {
            if (!File.Exists(path)) return new Dictionary<string, int>();
            return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }

        public static int GetInt(string key)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            var all = Read();
            all[key] = value;
            File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Player.Log("PlayOneShot " + clip.name + " on " + gameObject.name); }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Player.Log("PlayClipAtPoint " + clip.name + " at " + position);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
