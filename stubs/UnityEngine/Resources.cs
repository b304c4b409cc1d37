// Stand-in for Unity's Resources.Load: a ScriptableObject table is read from Resources/NAME.json beside the
// binaries (JSON with the class's public fields). A field that holds an asset names it: a Sprite or AudioClip
// name gives a blank placeholder of that name (the art is missing), a GameObject name the host's prefab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Set by the host: its prefab of a name.</summary>
        public static Func<string, GameObject> Prefabs = name => null;
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (loaded.TryGetValue(path, out Object done)) return done as T;
            string file = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                var asset = (T)Read(typeof(T), doc.RootElement);
                // Here the asset's name is the whole path passed to Load, folders included; Unity
                // names a loaded asset after its file alone.
                asset.name = path;
                loaded[path] = asset;
                return asset;
            }
        }

        private static object Read(Type t, JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Null) return null;
            if (t == typeof(string)) return e.GetString();
            if (t == typeof(int)) return e.GetInt32();
            if (t == typeof(float)) return e.GetSingle();
            if (t == typeof(bool)) return e.GetBoolean();
            if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt32());
            if (t == typeof(Sprite) || t == typeof(AudioClip))
            {
                var placeholder = (Object)Activator.CreateInstance(t);
                placeholder.name = e.GetString();
                return placeholder;
            }
            if (t == typeof(GameObject)) return Prefabs(e.GetString());
            if (t == typeof(Color))
            {
                return new Color(e.GetProperty("r").GetSingle(), e.GetProperty("g").GetSingle(), e.GetProperty("b").GetSingle(), e.GetProperty("a").GetSingle());
            }
            if (t.IsArray)
            {
                var items = new List<object>();
                foreach (JsonElement item in e.EnumerateArray()) items.Add(Read(t.GetElementType(), item));
                Array arr = Array.CreateInstance(t.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(t.GetGenericArguments()[0], item));
                return list;
            }
            object obj = Activator.CreateInstance(t);
            foreach (JsonProperty p in e.EnumerateObject())
            {
                FieldInfo f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public);
                if (f == null) throw new InvalidDataException(t.Name + " has no field " + p.Name);
                f.SetValue(obj, Read(f.FieldType, p.Value));
            }
            return obj;
        }
    }
}
