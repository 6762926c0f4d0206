// Stand-in for the Unity engine's Resources.Load (UnityEngine): reads the asset NAME from
// Resources/NAME.json beside the program and sets the fields of a new T. A GameObject field is written
// as its object tree: {"name", "components": {"Type": {fields}}, "children": [...]}; a field holding
// an object or component of that tree names the object; colours are [r, g, b, a]. Sprites stay empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset)) return asset as T;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            Engine.loadingAsset = true;
            try
            {
                // The first Load of a path creates a T and fills it from the file whatever the
                // file holds, and later loads return the cached object, or null when it is not a
                // T. Unity instead returns null whenever the asset at the path is not of type T.
                var result = (T)Activator.CreateInstance(typeof(T), true);
                result.name = path;
                Fill(result, JsonDocument.Parse(File.ReadAllText(file)).RootElement, null);
                loaded[path] = result;
                return result;
            }
            finally
            {
                Engine.loadingAsset = false;
            }
        }

        static void Fill(object target, JsonElement json, Dictionary<string, GameObject> names)
        {
            foreach (var p in json.EnumerateObject())
            {
                var f = target.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public);
                Type t = f.FieldType;
                JsonElement v = p.Value;
                if (t == typeof(GameObject) && v.ValueKind == JsonValueKind.Object)
                    f.SetValue(target, Tree(v));
                else if (typeof(Object).IsAssignableFrom(t))
                {
                    GameObject g = names[v.GetString()];
                    f.SetValue(target, t == typeof(GameObject) ? (object)g : g.components.First(t.IsInstanceOfType));
                }
                else if (t == typeof(Color))
                {
                    float[] c = v.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                    f.SetValue(target, new Color(c[0], c[1], c[2], c[3]));
                }
                else if (v.ValueKind == JsonValueKind.Object)
                {
                    object o = f.GetValue(target) ?? Activator.CreateInstance(t, true);
                    Fill(o, v, names);
                    f.SetValue(target, o);
                }
                else
                    f.SetValue(target, v.Deserialize(t));
            }
        }

        static GameObject Tree(JsonElement json)
        {
            var names = new Dictionary<string, GameObject>();
            var fields = new List<Tuple<Component, JsonElement>>();
            GameObject root = Build(json, null, names, fields);
            fields.ForEach(x => Fill(x.Item1, x.Item2, names));
            return root;
        }

        static GameObject Build(JsonElement json, Transform parent, Dictionary<string, GameObject> names, List<Tuple<Component, JsonElement>> fields)
        {
            var g = new GameObject(json.GetProperty("name").GetString());
            names[g.name] = g;
            g.transform.parent = parent;
            JsonElement list;
            if (json.TryGetProperty("components", out list))
                foreach (var c in list.EnumerateObject())
                {
                    Type type = typeof(Object).Assembly.GetTypes().First(x => x.Name == c.Name && typeof(Component).IsAssignableFrom(x));
                    fields.Add(Tuple.Create(g.AddComponent(type), c.Value));
                }
            if (json.TryGetProperty("children", out list))
                foreach (var child in list.EnumerateArray()) Build(child, g.transform, names, fields);
            return g;
        }
    }
}
