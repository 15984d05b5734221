// Stand-in for Unity's player loop: the object registry, Awake/Start/Update messages, coroutines, physics, scene loads; driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int serials;
        static bool building;
        static string pendingScene;
        internal static string activeScene = "";
        internal static int frameCount;

        /// <summary>While set, new objects are prefabs: kept out of the scene, never awake.</summary>
        public static bool makingPrefabs;
        public static bool quitRequested;

        internal static void Register(GameObject go)
        {
            go.serial = ++serials;
            objects.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            objects.Remove(go);
        }

        /// <summary>The objects of the loaded scene and those kept across loads, in the order made.</summary>
        public static List<GameObject> Live()
        {
            return InScene().ToList();
        }

        /// <summary>The same objects, read as they are: for look-ups that change nothing on the way.</summary>
        internal static IEnumerable<GameObject> InScene()
        {
            return objects.Where(go => go.InScene);
        }

        public static void RegisterScene(string name, Action builder)
        {
            sceneBuilders[name] = builder;
            if (!sceneOrder.Contains(name))
                sceneOrder.Add(name);
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        /// <summary>Destroys every object not kept, builds the named scene, wakes it and sends OnLevelWasLoaded.</summary>
        public static void LoadSceneNow(string name)
        {
            Action builder;
            if (!sceneBuilders.TryGetValue(name, out builder))
            {
                Debug.Log("Scene '" + name + "' is not built by this host; staying on " + activeScene);
                return;
            }
            foreach (GameObject go in Live().Where(o => o.transform.parent == null && !o.keep))
                Object.Destroy(go);
            activeScene = name;
            building = true;
            try
            {
                builder();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in Live().Where(o => o.transform.parent == null))
                Wake(go);
            // The index sent with OnLevelWasLoaded is the scene's position in registration order,
            // standing where Unity passes the build index.
            int index = sceneOrder.IndexOf(name);
            foreach (GameObject go in Live())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                        Send(mb, "OnLevelWasLoaded", index);
                }
            }
        }

        /// <summary>Sends Awake to the not yet awoken scripts of an active object and its children.</summary>
        internal static void Wake(GameObject go)
        {
            if (building || go.asset || go.destroyed || !go.InScene || !go.activeInHierarchy)
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
                {
                    mb.awoken = true;
                    startQueue.Add(mb);
                    // Awake is not followed by OnEnable here, unlike Unity, which sends OnEnable
                    // right after Awake.
                    Send(mb, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                Wake(child.gameObject);
        }

        internal static void Sleep(GameObject go)
        {
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb)
                    mb.StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children.ToArray())
                Sleep(child.gameObject);
        }

        static MethodInfo FindMessage(Type type, string name, Type[] args)
        {
            MethodInfo found;
            if (messages.TryGetValue((type, name), out found))
                return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
                if (found != null)
                    break;
            }
            messages[(type, name)] = found;
            return found;
        }

        /// <summary>Calls a message on a component, if its class has it; an exception is logged.</summary>
        internal static void Send(Component c, string name, params object[] args)
        {
            MethodInfo method = FindMessage(c.GetType(), name, args.Select(a => a.GetType()).ToArray());
            if (method == null)
                return;
            Guard(() =>
            {
                object result = method.Invoke(c, args);
                // Any message that returns an IEnumerator runs as a coroutine, whatever its name;
                // Unity allows this for Start but not for Awake or Update.
                if (result is IEnumerator routine && c is MonoBehaviour mb)
                    mb.StartCoroutine(routine);
            });
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>Runs one frame of 1/60 s unscaled time.</summary>
        public static void Frame()
        {
            // Each frame runs pending Start calls, then Update, then coroutine steps, then bodies
            // move: no FixedUpdate or LateUpdate is sent, and physics follows Update with the
            // frame's delta time instead of running at a fixed step.
            frameCount++;
            Time.Advance(1.0 / 60.0);
            Input.DispatchMouse();

            bool startedOne = true;
            while (startedOne)
            {
                startedOne = false;
                foreach (MonoBehaviour mb in startQueue.ToArray())
                {
                    if (mb.destroyed)
                    {
                        startQueue.Remove(mb);
                    }
                    else if (mb.enabled && mb.gameObject.activeInHierarchy)
                    {
                        startQueue.Remove(mb);
                        mb.started = true;
                        Send(mb, "Start");
                        startedOne = true;
                    }
                }
            }

            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                    Send(mb, "Update");
            }

            foreach (MonoBehaviour mb in Scripts())
            {
                foreach (Coroutine co in mb.coroutines.ToArray())
                {
                    if (mb.destroyed || !mb.gameObject.activeInHierarchy)
                        mb.StopCoroutine(co);
                    else if (!co.done && co.Ready())
                        co.Step();
                }
            }

            foreach (GameObject go in Live())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null && go.activeInHierarchy)
                    body.Step(Time.deltaTime);
            }

            Input.EndFrame();

            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadSceneNow(name);
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60);
            for (int i = 0; i < frames && !quitRequested; i++)
                Frame();
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in Live())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb)
                        list.Add(mb);
                }
            }
            return list;
        }

        /// <summary>Destroys every object, prefabs too, and clears the loop's state, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                    Object.Destroy(go);
            }
            objects.Clear();
            startQueue.Clear();
            pendingScene = null;
            activeScene = "";
            quitRequested = false;
            makingPrefabs = false;
            Time.Reset();
            Input.EndFrame();
            Input.EndFrame();
            Resources.Clear();
            Debug.lines.Clear();
        }
    }

    public class YieldInstruction
    {
    }

    /// <summary>
    /// Unlike Unity's abstract class, it has no keepWaiting, and any yielded object other than
    /// those Ready checks resumes on the next frame.
    /// </summary>
    public class CustomYieldInstruction : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal float seconds;

        public WaitForSecondsRealtime(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        readonly IEnumerator first;
        object waitingFor;
        double until;
        int steppedFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            first = routine;
            stack.Push(routine);
        }

        internal bool Runs(IEnumerator routine)
        {
            return first == routine;
        }

        internal bool Ready()
        {
            if (steppedFrame == Engine.frameCount && !(waitingFor is Coroutine))
                return false;
            if (waitingFor is WaitForSeconds ws)
                return Time.timeAsDouble >= until - 1e-9;
            if (waitingFor is WaitForSecondsRealtime wr)
                return Time.unscaledTimeAsDouble >= until - 1e-9;
            // Waiting on a WWW blocks the whole frame until the request ends or 10 s pass, then
            // resumes even after a failure; Unity keeps running frames while it downloads.
            if (waitingFor is WWW www)
                return www.WaitDone();
            if (waitingFor is Coroutine co)
                return co.done;
            return true;
        }

        internal void Step()
        {
            steppedFrame = Engine.frameCount;
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more = false;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                waitingFor = top.Current;
                if (waitingFor is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (waitingFor is WaitForSeconds ws)
                    until = Time.timeAsDouble + ws.seconds;
                if (waitingFor is WaitForSecondsRealtime wr)
                    until = Time.unscaledTimeAsDouble + wr.seconds;
                if (waitingFor is Coroutine co && co.done)
                    continue;
                return;
            }
            Finish();
        }

        void Finish()
        {
            done = true;
            owner.coroutines.Remove(this);
        }
    }
}
