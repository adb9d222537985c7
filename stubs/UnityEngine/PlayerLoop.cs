// Stand-in for the Unity engine: the player's frame loop, which the host program drives. Frames
// are 0.02 s: Start for new scripts, FixedUpdate, Update, LateUpdate, OnGUI, then destroys and
// scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal const float FrameTime = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static Vector2? click;
        internal static Vector2 scroll;
        internal static string nextLevel;
        internal static AsyncOperation loading;
        internal static bool quit;

        /// <summary>The built scenes: each name's builder makes that scene's objects.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>A click at screen pixel x, y from the top left, for the next frame.</summary>
        public static void Click(float x, float y) => click = new Vector2(x, y);

        /// <summary>Drags the scroll view by dx, dy in the next frame.</summary>
        public static void Scroll(float dx, float dy) => scroll = new Vector2(dx, dy);

        /// <summary>Plays that much time, one frame at the least; false if the game quit meanwhile.</summary>
        public static bool Run(float seconds)
        {
            quit = false;
            int frames = Math.Max(1, (int)MathF.Round(seconds / FrameTime));
            for (int frame = 0; frame < frames && !quit; frame++)
            {
                Time.time += FrameTime;
                foreach (var script in Scripts().Where(s => !s.started))
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
                foreach (var method in new[] { "FixedUpdate", "Update", "LateUpdate", "OnGUI" })
                    foreach (var script in Scripts())
                    {
                        GUI.matrix = Matrix4x4.identity;
                        Call(script, method, null);
                    }
                click = null;
                scroll = Vector2.zero;
                foreach (var obj in destroys.ToList())
                    Remove(obj);
                destroys.Clear();
                if (nextLevel != null)
                    Load();
            }
            return !quit;
        }

        // Scripts that run: enabled, on an active object of the scene, not destroyed; each checked
        // again just before its call.
        static IEnumerable<MonoBehaviour> Scripts() =>
            scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(s => s && s.enabled && s.gameObject && s.gameObject.activeInHierarchy);

        /// <summary>Calls a script's method by name; like Unity, logs an exception and goes on.</summary>
        internal static void Call(MonoBehaviour script, string method, object value)
        {
            var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({script.GetType().Name}.{method})");
            }
        }

        static void Remove(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                return;
            }
            var gameObject = (GameObject)obj;
            gameObject.transform.parent?.children.Remove(gameObject.transform);
            foreach (var part in gameObject.transform.Tree())
                Destroyed(part.gameObject);
        }

        static void Destroyed(GameObject gameObject)
        {
            scene.Remove(gameObject);
            gameObject.destroyed = true;
            foreach (var component in gameObject.components)
                component.destroyed = true;
        }

        static void Load()
        {
            string name = nextLevel;
            nextLevel = null;
            scene.ToList().ForEach(Destroyed);
            Console.WriteLine("LoadLevel " + name);
            Application.loadedLevelName = name;
            if (loading != null)
                loading.progress = 1;
            loading = null;
            if (Scenes.TryGetValue(name, out var build))
                build();
        }
    }
}
