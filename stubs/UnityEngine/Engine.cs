// Stand-in for the Unity engine: the scene, cloning and the frame loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        // Makes the objects of the named scene; the host sets it.
        public static Action<string> sceneMaker;
        internal static string pendingScene;
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static void Load(string scene)
        {
            while (objects.Count > 0) Kill(objects[0]);
            contacts.Clear();
            toDestroy.Clear();
            pendingScene = null;
            sceneMaker(scene);
        }

        // Plays one frame with the given input: "Axis=value" holds an axis, any other word presses that button or key.
        public static void Frame(params string[] input)
        {
            foreach (var word in input)
            {
                var parts = word.Split('=');
                if (parts.Length == 2) Input.axes[parts[0]] = float.Parse(parts[1], CultureInfo.InvariantCulture);
                else Input.pressed.Add(word);
            }
            // Awake and Start run here, in the next frame, for scripts whose object is active
            // then; Unity calls Awake as soon as an active object gets the script or is
            // instantiated.
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (var script in scripts.Where(s => s.enabled && !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            // One FixedUpdate per frame at a fixed 0.02 s, where Unity may run none or several
            // between two Updates.
            Run(scripts, "FixedUpdate");
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody2D>()))
            {
                if (body.target is Vector2 target) body.position = target;
                else if (!body.sleeping) body.position += body.velocity * Time.fixedDeltaTime;
                body.target = null;
            }
            Contacts();
            Run(scripts, "Update");
            foreach (var gameObject in toDestroy.ToList()) Kill(gameObject);
            toDestroy.Clear();
            Input.axes.Clear();
            Input.pressed.Clear();
            if (pendingScene != null) Load(pendingScene);
        }

        static void Run(List<MonoBehaviour> scripts, string method)
        {
            foreach (var script in scripts.Where(s => s.started && s.enabled && s.gameObject.activeInHierarchy))
                Call(script, method);
        }

        internal static void Call(MonoBehaviour script, string method, object value = null)
        {
            var found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(script, found.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static IEnumerable<BoxCollider2D> Colliders(int layerMask = ~0) =>
            objects.Where(o => (layerMask >> o.layer & 1) != 0 && o.activeInHierarchy).SelectMany(o => o.GetComponents<BoxCollider2D>()).Where(c => c.enabled);

        // Sends the enter and exit messages of the pairs that start or stop overlapping.
        static void Contacts()
        {
            // each box's position is worked out once a frame
            var live = Colliders().Select(c => (box: c, at: (Vector2)c.transform.position)).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    var (a, b) = (live[i], live[j]);
                    if (Math.Abs(a.at.x - b.at.x) * 2 < a.box.size.x + b.box.size.x && Math.Abs(a.at.y - b.at.y) * 2 < a.box.size.y + b.box.size.y
                        && a.box.gameObject != b.box.gameObject && (a.box.GetComponent<Rigidbody2D>() || b.box.GetComponent<Rigidbody2D>()))
                        now.Add((a.box, b.box));
                }
            foreach (var pair in contacts.Except(now).ToList()) Touch(pair, "Exit");
            foreach (var pair in now.Except(contacts).ToList()) Touch(pair, "Enter");
            contacts = now;
        }

        static void Touch((BoxCollider2D a, BoxCollider2D b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            string method = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            // This Collision2D holds only the other object; Unity's also carries contact points,
            // relative velocity and the colliders.
            pair.a.gameObject.SendMessage(method, trigger ? pair.b : new Collision2D { gameObject = pair.b.gameObject });
            pair.b.gameObject.SendMessage(method, trigger ? pair.a : new Collision2D { gameObject = pair.a.gameObject });
        }

        static void Kill(GameObject gameObject)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            gameObject.transform.children.ToList().ForEach(c => Kill(c.gameObject));
            gameObject.transform.parentTransform?.children.Remove(gameObject.transform);
            objects.Remove(gameObject);
        }

        static IEnumerable<GameObject> Tree(GameObject root) =>
            root.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(root);

        // Copies the hierarchy with every field; references into it, lists included, point at the copies.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var tree = Tree(original).ToList();
            var copies = new Dictionary<Object, Object>();
            foreach (var item in tree.SelectMany(o => o.components.Prepend<Object>(o)))
                copies[item] = (Object)RuntimeHelpers.GetUninitializedObject(item.GetType());
            // Every field is copied, private and unserialized ones included, where Unity's
            // Instantiate copies only serialized fields and leaves the rest at their initial
            // values.
            foreach (var (from, to) in copies)
                for (var type = from.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(to, Copy(field.GetValue(from), copies));
            var clone = (GameObject)copies[original];
            clone.name += "(Clone)";
            clone.transform.parentTransform = null;
            clone.transform.SetParent(parent);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            objects.AddRange(tree.Select(o => (GameObject)copies[o]));
            return clone;
        }

        static object Copy(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object item && copies.TryGetValue(item, out var copy)) return copy;
            if (value is not IList list || !value.GetType().IsGenericType || !typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
                return value;
            var items = (IList)Activator.CreateInstance(value.GetType());
            foreach (var element in list) items.Add(Copy(element, copies));
            return items;
        }
    }
}
