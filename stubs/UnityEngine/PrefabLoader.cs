// Stand-in for Unity's prefab assets: builds GameObject trees from the JSON prefab format (see
// DESIGN.md), once as an asset and again, fresh, for each Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        internal class Node
        {
            public JsonElement json;
        }

        private class Reference
        {
            public Component component;
            public MemberInfo member;
            public Type type;
            public JsonElement value;
        }

        private static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        internal static GameObject LoadAsset(string json)
        {
            Node node = new Node { json = JsonDocument.Parse(json).RootElement.Clone() };
            GameObject root = Build(node, null, true);
            root.prefabNode = node;
            return root;
        }

        internal static Object Instantiate(Object original, Transform parent)
        {
            GameObject go = original as GameObject ?? ((Component)original).gameObject;
            GameObject assetRoot = go.transform.root.gameObject;
            if (assetRoot.prefabNode == null)
            {
                throw new NotSupportedException("Only prefabs are instantiated here: " + original.name);
            }
            // When the original is a child in the prefab, the whole prefab is rebuilt and the node
            // at the same child path is returned under its plain name, so its ancestors appear
            // too; Unity clones only the original and its children and names that clone "(Clone)".
            List<int> path = new List<int>();
            for (Transform t = go.transform; t.parent != null; t = t.parent)
            {
                path.Insert(0, IndexInParent(t));
            }
            // The copy is built from the prefab's JSON, so changes made to the asset objects after
            // loading are not carried over, while Unity copies the original's current values.
            GameObject root = Build(assetRoot.prefabNode, parent, false);
            root.name = assetRoot.name + "(Clone)";
            Transform target = root.transform;
            foreach (int index in path)
            {
                target = target.GetChild(index);
            }
            if (root.IsLive)
            {
                Engine.Activated(Engine.LiveTree(root));
            }
            if (original is GameObject)
            {
                return target.gameObject;
            }
            return target.gameObject.components[go.components.IndexOf((Component)original)];
        }

        private static int IndexInParent(Transform t)
        {
            for (int i = 0; i < t.parent.childCount; i++)
            {
                if (t.parent.GetChild(i) == t)
                {
                    return i;
                }
            }
            return -1;
        }

        private static GameObject Build(Node node, Transform parent, bool asset)
        {
            List<Reference> references = new List<Reference>();
            List<GameObject> built = new List<GameObject>();
            GameObject root = BuildNode(node.json, asset, references, built);
            if (parent != null)
            {
                root.transform.SetParent(parent, false);
            }
            foreach (Reference reference in references)
            {
                object value = ResolveValue(root, reference.value, reference.type);
                SetMember(reference.component, reference.member, value);
            }
            foreach (GameObject go in built)
            {
                go.isBuilding = false;
            }
            return root;
        }

        private static GameObject BuildNode(JsonElement json, bool asset, List<Reference> references, List<GameObject> built)
        {
            bool rect = json.TryGetProperty("rect", out JsonElement r) && r.GetBoolean();
            string name = json.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject";
            GameObject go = new GameObject(name, rect, asset);
            go.isBuilding = true;
            built.Add(go);
            if (json.TryGetProperty("active", out JsonElement active))
            {
                go.activeSelfFlag = active.GetBoolean();
            }
            if (json.TryGetProperty("tag", out JsonElement tag))
            {
                go.tag = tag.GetString();
            }
            if (json.TryGetProperty("layer", out JsonElement layer))
            {
                go.layer = LayerMask.NameToLayer(layer.GetString());
            }
            if (json.TryGetProperty("position", out JsonElement pos))
            {
                go.transform.localPosition = (Vector3)Convert(pos, typeof(Vector3));
            }
            if (json.TryGetProperty("rotation", out JsonElement rot))
            {
                go.transform.localEulerAngles = (Vector3)Convert(rot, typeof(Vector3));
            }
            if (json.TryGetProperty("scale", out JsonElement scale))
            {
                go.transform.localScale = (Vector3)Convert(scale, typeof(Vector3));
            }
            if (json.TryGetProperty("components", out JsonElement components))
            {
                foreach (JsonProperty entry in components.EnumerateObject())
                {
                    Type type = ComponentType(entry.Name);
                    Component c = typeof(Transform).IsAssignableFrom(type) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
                    foreach (JsonProperty value in entry.Value.EnumerateObject())
                    {
                        SetValue(c, value.Name, value.Value, references);
                    }
                }
            }
            if (json.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray())
                {
                    GameObject childObject = BuildNode(child, asset, references, built);
                    childObject.transform.SetParent(go.transform, false);
                }
            }
            return go;
        }

        private static Type ComponentType(string name)
        {
            if (componentTypes.TryGetValue(name, out Type found))
            {
                return found;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t))
                    {
                        componentTypes[name] = t;
                        return t;
                    }
                }
            }
            throw new ArgumentException("Unknown component type in a prefab: " + name);
        }

        private static void SetValue(Component c, string memberName, JsonElement value, List<Reference> references)
        {
            // Only public instance fields and properties can be set from a prefab, while Unity's
            // serializer also fills private fields marked SerializeField and never fills
            // properties.
            MemberInfo member = (MemberInfo)c.GetType().GetField(memberName, BindingFlags.Instance | BindingFlags.Public)
                ?? c.GetType().GetProperty(memberName, BindingFlags.Instance | BindingFlags.Public);
            if (member == null)
            {
                throw new ArgumentException("No field " + memberName + " on " + c.GetType().Name);
            }
            Type type = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
            if (IsReference(type))
            {
                references.Add(new Reference { component = c, member = member, type = type, value = value });
            }
            else
            {
                SetMember(c, member, Convert(value, type));
            }
        }

        private static bool IsReference(Type type)
        {
            Type element = type.IsArray ? type.GetElementType() : (type.IsGenericType ? type.GetGenericArguments()[0] : type);
            return typeof(Object).IsAssignableFrom(element);
        }

        private static void SetMember(Component c, MemberInfo member, object value)
        {
            if (member is FieldInfo f)
            {
                f.SetValue(c, value);
            }
            else
            {
                ((PropertyInfo)member).SetValue(c, value);
            }
        }

        private static object ResolveValue(GameObject root, JsonElement value, Type type)
        {
            if (type.IsArray || type.IsGenericType)
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<object> items = new List<object>();
                foreach (JsonElement item in value.EnumerateArray())
                {
                    items.Add(ResolvePath(root, item.GetString(), element));
                }
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        array.SetValue(items[i], i);
                    }
                    return array;
                }
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in items)
                {
                    list.Add(item);
                }
                return list;
            }
            return ResolvePath(root, value.GetString(), type);
        }

        private static object ResolvePath(GameObject root, string path, Type type)
        {
            Transform node = path == "" ? root.transform : root.transform.Find(path);
            if (node == null)
            {
                throw new ArgumentException("No node " + path + " in prefab " + root.name);
            }
            if (type == typeof(GameObject))
            {
                return node.gameObject;
            }
            return node.gameObject.GetComponent(type);
        }

        internal static object Convert(JsonElement value, Type type)
        {
            if (type == typeof(bool))
            {
                return value.GetBoolean();
            }
            if (type == typeof(int))
            {
                return value.GetInt32();
            }
            if (type == typeof(float))
            {
                return (float)value.GetDouble();
            }
            if (type == typeof(double))
            {
                return value.GetDouble();
            }
            if (type == typeof(string))
            {
                return value.GetString();
            }
            if (type.IsEnum)
            {
                return value.ValueKind == JsonValueKind.String ? Enum.Parse(type, value.GetString()) : Enum.ToObject(type, value.GetInt32());
            }
            List<float> n = new List<float>();
            foreach (JsonElement item in value.EnumerateArray())
            {
                n.Add((float)item.GetDouble());
            }
            if (type == typeof(Vector3))
            {
                return new Vector3(n[0], n[1], n.Count > 2 ? n[2] : 0);
            }
            if (type == typeof(Vector2))
            {
                return new Vector2(n[0], n[1]);
            }
            if (type == typeof(Color))
            {
                return new Color(n[0], n[1], n[2], n.Count > 3 ? n[3] : 1);
            }
            throw new ArgumentException("No prefab value of type " + type.Name);
        }
    }
}
