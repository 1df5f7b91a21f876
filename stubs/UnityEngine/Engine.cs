// Stand-in for the Unity player's runtime: the scene's objects, the lifecycle messages found by
// name, coroutines, destruction at the end of the frame and the frame loop itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Behaviour> behaviours = new List<Behaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<Action> nextFrame = new List<Action>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static List<GameObject> SceneObjects()
        {
            return new List<GameObject>(objects);
        }

        internal static void RunNextFrame(Action action)
        {
            nextFrame.Add(action);
        }

        /// <summary>
        /// The object and its descendants that are live (active in the hierarchy), depth first.
        /// </summary>
        internal static List<GameObject> LiveTree(GameObject go)
        {
            List<GameObject> result = new List<GameObject>();
            AddTree(go.transform, result, true);
            return result;
        }

        private static void AddTree(Transform t, List<GameObject> result, bool liveOnly)
        {
            if (liveOnly && !t.gameObject.IsLive)
            {
                return;
            }
            result.Add(t.gameObject);
            for (int i = 0; i < t.childCount; i++)
            {
                AddTree(t.GetChild(i), result, liveOnly);
            }
        }

        internal static void Activated(List<GameObject> tree)
        {
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    ComponentAdded(c);
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || b.isDestroyed || !c.gameObject.IsLive)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                behaviours.Add(b);
                Send(b, "Awake");
            }
            if (b.enabled && c.gameObject.IsLive)
            {
                Enable(b);
            }
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.isOn && !b.isDestroyed)
            {
                b.isOn = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Disable(Behaviour b)
        {
            if (b.isOn)
            {
                b.isOn = false;
                Send(b, "OnDisable");
            }
        }

        /// <summary>
        /// OnDisable for the scripts of objects leaving the scene's active part; their coroutines
        /// stop and their bodies come to rest, as Unity takes them out of the physics scene.
        /// </summary>
        internal static void Deactivated(List<GameObject> tree)
        {
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Behaviour b)
                    {
                        Disable(b);
                    }
                    if (c is MonoBehaviour m)
                    {
                        StopCoroutines(m);
                    }
                    if (c is Rigidbody body)
                    {
                        body.velocity = Vector3.zero;
                    }
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.pendingDestroy = true;
            }
            if (!destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        /// <summary>
        /// Destroys at once: OnDisable, then OnDestroy for what has woken, then the object and its
        /// children read as null.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.IsLive)
                {
                    Deactivated(LiveTree(go));
                }
                List<GameObject> tree = new List<GameObject>();
                AddTree(go.transform, tree, false);
                foreach (GameObject item in tree)
                {
                    foreach (Component c in item.components.ToArray())
                    {
                        if (c is Behaviour b && b.awoken)
                        {
                            Send(b, "OnDestroy");
                        }
                    }
                }
                if (go.transform.parent != null)
                {
                    go.transform.parent.DetachChild(go.transform);
                    go.transform.ClearParent();
                }
                foreach (GameObject item in tree)
                {
                    foreach (Component c in item.components)
                    {
                        c.isDestroyed = true;
                        if (c is Behaviour b)
                        {
                            behaviours.Remove(b);
                        }
                        if (c is MonoBehaviour m)
                        {
                            StopCoroutines(m);
                        }
                    }
                    item.isDestroyed = true;
                    objects.Remove(item);
                }
            }
            else if (obj is Component comp)
            {
                if (comp is Behaviour b)
                {
                    Disable(b);
                    if (b.awoken)
                    {
                        Send(b, "OnDestroy");
                    }
                    behaviours.Remove(b);
                }
                if (comp is MonoBehaviour m)
                {
                    StopCoroutines(m);
                }
                comp.isDestroyed = true;
                comp.gameObject.components.Remove(comp);
            }
            else
            {
                obj.isDestroyed = true;
            }
        }

        /// <summary>
        /// Unloads the scene: every root object not kept by DontDestroyOnLoad is destroyed.
        /// </summary>
        internal static void UnloadScene()
        {
            foreach (GameObject go in SceneObjects())
            {
                if (!go.isDestroyed && go.transform.parent == null && !go.keptOnLoad)
                {
                    DestroyNow(go);
                }
            }
        }

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only a method with exactly as many parameters as arguments is found; Unity
                    // also calls, for example, an OnCollisionEnter declared without its Collision
                    // parameter.
                    if (m.Name == name && m.GetParameters().Length == argCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// Calls a message by name on a script, as Unity does; an exception is logged and the
        /// frame goes on.
        /// </summary>
        internal static void Send(Component c, string name, params object[] args)
        {
            if (!(c is MonoBehaviour))
            {
                return;
            }
            MethodInfo method = FindMethod(c.GetType(), name, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                // A returned IEnumerator is dropped here, where Unity runs a Start, or another
                // message that returns IEnumerator, as a coroutine.
                method.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>
        /// Sends a message to the scripts of every live object, as OnApplicationPause and
        /// OnApplicationQuit are sent.
        /// </summary>
        internal static void SendToAll(string name, params object[] args)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.isActiveAndEnabled)
                {
                    Send(b, name, args);
                }
            }
        }

        internal static void SendToObject(GameObject go, string name, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
            {
                Send(c, name, args);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == owner)
                {
                    co.Stop();
                }
            }
        }

        private static void SendToStarted(string name)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b.started && b.isActiveAndEnabled && !b.owner.pendingDestroy)
                {
                    Send(b, name);
                }
            }
        }

        /// <summary>
        /// One frame: Start for new scripts, FixedUpdate, a physics step, Update, the agents,
        /// coroutines, LateUpdate, DOTween, then the destroys of this frame.
        /// </summary>
        internal static void RunFrame()
        {
            Time.frameCount++;
            Action[] actions = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in actions)
            {
                action();
            }
            foreach (AsyncOperation op in operations.ToArray())
            {
                op.Advance();
            }
            foreach (Behaviour b in behaviours.ToArray())
            {
                if (b is MonoBehaviour && !b.started && b.isActiveAndEnabled && !b.owner.pendingDestroy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // Exactly one FixedUpdate and physics step per frame; Unity runs zero or more, paced
            // by the fixed timestep.
            SendToStarted("FixedUpdate");
            Physics.Step();
            SendToStarted("Update");
            AI.NavMeshAgent.StepAll();
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.Ready())
                {
                    co.Step();
                }
            }
            coroutines.RemoveAll(co => co.done);
            SendToStarted("LateUpdate");
            DG.Tweening.DOTween.Step(Time.deltaTime);
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
            Input.EndFrame();
        }
    }
}
