// Stands in for the Unity engine, which can't be had here: the frame loop, coroutines and scene
// loads, which the start drives one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        // The start's builder for each scene name.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene;
        internal static string pending;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; }
        static readonly List<Routine> routines = new List<Routine>();

        // One frame: Start before a behaviour's first Update, Update, coroutines, OnGUI, then a
        // requested scene load.
        public static void Frame(float step)
        {
            Time.deltaTime = step;
            Time.time += step;
            GUI.drawn.Clear();
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && !b.destroyed))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => !b.destroyed)) b.Call("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed) routines.Remove(r);
                else if (Time.time + 1e-4f >= r.resumeAt)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.body);
                }
            }
            foreach (MonoBehaviour b in Behaviours()) b.Call("OnGUI");
            if (pending != null) Load();
        }

        static List<MonoBehaviour> Behaviours() => Objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Runs a coroutine to its next yield.
        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
            {
                float wait = (body.Current as WaitForSeconds)?.seconds ?? 0f;
                routines.Add(new Routine { owner = owner, body = body, resumeAt = Time.time + wait });
            }
        }

        static void Load()
        {
            string name = pending;
            pending = null;
            if (!Scenes.TryGetValue(name, out Action build))
            {
                Console.WriteLine("[error] scene " + name + " can't be loaded: there is no such scene");
                return;
            }
            foreach (GameObject o in Objects.Where(o => !o.kept).ToArray()) Object.Destroy(o);
            Console.WriteLine("[scene] " + name);
            Scene = name;
            build();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            // Takes effect at the end of the frame.
            public static void LoadScene(string sceneName) { Host.pending = sceneName; }
        }
    }
}
