// Stands in for the Unity player's loop: not Unity's API, but the calls a host makes to run the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        // The scenes of the build, by build index, each with what makes its objects as its scene file would.
        public static readonly List<(string name, Action build)> Scenes = new List<(string name, Action build)>();
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        internal static int frame;
        internal static int? pending;

        // Runs one frame of the given length: Start for new behaviours, the coroutines that are due, then a scene load.
        public static void RunFrame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Starts behaviours on inactive objects too, which Unity does not. No Update or
            // LateUpdate is ever sent, unlike Unity's player loop.
            foreach (var behaviour in Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => !b.started).ToArray())
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (var coroutine in Coroutines.ToArray())
            {
                if (Coroutines.Contains(coroutine) && coroutine.Due)
                {
                    coroutine.Step();
                }
            }
            if (pending is int index)
            {
                Open(index);
            }
        }

        // Ends the open scene's objects and their coroutines, but those given to DontDestroyOnLoad, and makes the scene's.
        public static void Open(int index)
        {
            pending = null;
            Objects.RemoveAll(o => !o.kept);
            Coroutines.RemoveAll(c => !c.owner.gameObject.kept);
            Application.loadedLevel = index;
            Scenes[index].build();
        }

        public static int IndexOf(string name) => Scenes.FindIndex(s => s.name == name);

        // A new run: no objects, no saved prefs, time running, the ad service not initialized.
        public static void Reset()
        {
            Objects.Clear();
            Coroutines.Clear();
            PlayerPrefs.values.Clear();
            pending = null;
            Time.timeScale = 1;
            RenderSettings.skybox = null;
            Advertisement.isInitialized = false;
        }
    }
}
