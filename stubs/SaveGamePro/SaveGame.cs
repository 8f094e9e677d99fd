// Stand-in for BayatGames Save Game Pro: SaveGame.Save/Load/LoadInto, one JSON file per key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using UnityEngine;

namespace BayatGames.SaveGamePro
{
    /// <summary>
    /// Saves each key to `persistentDataPath/key.json`. Plain data goes through System.Text.Json
    /// (public fields included); Transform, Texture2D and GameObject (the plug-in's examples) are
    /// saved as their transform values, size, and child hierarchy.
    /// </summary>
    public static class SaveGame
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            IgnoreReadOnlyProperties = true,
            WriteIndented = true,
            Encoder = JavaScriptEncoder.Create(UnicodeRanges.All)
        };

        public static void Save<T>(string key, T value)
        {
            string path = FilePath(key);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            object data = value;
            Type type = typeof(T);
            if (value is Transform transform)
            {
                data = TransformData.From(transform);
                type = typeof(TransformData);
            }
            else if (value is GameObject gameObject)
            {
                // Only names, active flags, transform values and children are kept. Components are
                // not, unlike Save Game Pro, which saves them as well.
                data = GameObjectData.From(gameObject);
                type = typeof(GameObjectData);
            }
            else if (value is Texture2D texture)
            {
                // Only the size is kept, so Load gives a blank texture of that size. Save Game Pro
                // also keeps the image itself.
                data = new TextureData { width = texture.width, height = texture.height };
                type = typeof(TextureData);
            }
            File.WriteAllText(path, JsonSerializer.Serialize(data, type, Options));
        }

        /// <summary>
        /// The saved value, or default(T) when nothing is saved under the key.
        /// </summary>
        public static T Load<T>(string key)
        {
            string path = FilePath(key);
            if (!File.Exists(path))
            {
                return default(T);
            }
            string json = File.ReadAllText(path);
            if (typeof(T) == typeof(Transform))
            {
                TransformData data = JsonSerializer.Deserialize<TransformData>(json, Options);
                if (data == null)
                {
                    return default(T);
                }
                Transform created = new GameObject("transform").transform;
                data.ApplyTo(created);
                return (T)(object)created;
            }
            if (typeof(T) == typeof(GameObject))
            {
                GameObjectData data = JsonSerializer.Deserialize<GameObjectData>(json, Options);
                if (data == null)
                {
                    return default(T);
                }
                GameObject created = new GameObject(data.name);
                data.ApplyTo(created.transform);
                return (T)(object)created;
            }
            if (typeof(T) == typeof(Texture2D))
            {
                TextureData data = JsonSerializer.Deserialize<TextureData>(json, Options);
                return data == null ? default(T) : (T)(object)new Texture2D(data.width, data.height);
            }
            return JsonSerializer.Deserialize<T>(json, Options);
        }

        /// <summary>
        /// Loads the saved value into an existing object: a Transform takes the saved position,
        /// rotation and scale; a GameObject gets the saved children recreated under it; a plain
        /// object gets its public fields and settable properties overwritten.
        /// </summary>
        public static void LoadInto<T>(string key, T target)
        {
            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }
            string path = FilePath(key);
            if (!File.Exists(path))
            {
                return;
            }
            string json = File.ReadAllText(path);
            if (target is Transform transform)
            {
                JsonSerializer.Deserialize<TransformData>(json, Options)?.ApplyTo(transform);
                return;
            }
            if (target is GameObject gameObject)
            {
                GameObjectData data = JsonSerializer.Deserialize<GameObjectData>(json, Options);
                if (data != null)
                {
                    data.CreateChildren(gameObject.transform);
                }
                return;
            }
            object loaded = JsonSerializer.Deserialize(json, target.GetType(), Options);
            if (loaded == null)
            {
                return;
            }
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!field.IsInitOnly)
                {
                    field.SetValue(target, field.GetValue(loaded));
                }
            }
            foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(target, property.GetValue(loaded));
                }
            }
        }

        private static string FilePath(string key)
        {
            return Path.Combine(Application.persistentDataPath, key + ".json");
        }

        private class TransformData
        {
            public float[] position;
            public float[] rotation;
            public float[] localScale;

            public static TransformData From(Transform transform)
            {
                Vector3 p = transform.position;
                Quaternion r = transform.rotation;
                Vector3 s = transform.localScale;
                return new TransformData
                {
                    position = new[] { p.x, p.y, p.z },
                    rotation = new[] { r.x, r.y, r.z, r.w },
                    localScale = new[] { s.x, s.y, s.z }
                };
            }

            public void ApplyTo(Transform transform)
            {
                transform.position = new Vector3(position[0], position[1], position[2]);
                transform.rotation = new Quaternion(rotation[0], rotation[1], rotation[2], rotation[3]);
                transform.localScale = new Vector3(localScale[0], localScale[1], localScale[2]);
            }
        }

        /// <summary>
        /// A GameObject as its name, active flag, local transform values and children.
        /// </summary>
        private class GameObjectData
        {
            public string name;
            public bool active = true;
            public float[] localPosition;
            public float[] localRotation;
            public float[] localScale;
            public List<GameObjectData> children = new List<GameObjectData>();

            public static GameObjectData From(GameObject gameObject)
            {
                Transform t = gameObject.transform;
                Vector3 p = t.localPosition;
                Quaternion r = t.localRotation;
                Vector3 s = t.localScale;
                GameObjectData data = new GameObjectData
                {
                    name = gameObject.name,
                    active = gameObject.activeSelf,
                    localPosition = new[] { p.x, p.y, p.z },
                    localRotation = new[] { r.x, r.y, r.z, r.w },
                    localScale = new[] { s.x, s.y, s.z }
                };
                for (int i = 0; i < t.childCount; i++)
                {
                    data.children.Add(From(t.GetChild(i).gameObject));
                }
                return data;
            }

            /// <summary>
            /// Gives `transform` this object's local values and recreates the children under it.
            /// </summary>
            public void ApplyTo(Transform transform)
            {
                transform.localPosition = new Vector3(localPosition[0], localPosition[1], localPosition[2]);
                transform.localRotation = new Quaternion(localRotation[0], localRotation[1], localRotation[2], localRotation[3]);
                transform.localScale = new Vector3(localScale[0], localScale[1], localScale[2]);
                CreateChildren(transform);
                transform.gameObject.SetActive(active);
            }

            public void CreateChildren(Transform parent)
            {
                foreach (GameObjectData child in children)
                {
                    GameObject created = new GameObject(child.name);
                    created.transform.SetParent(parent, false);
                    child.ApplyTo(created.transform);
                }
            }
        }

        private class TextureData
        {
            public int width;
            public int height;
        }
    }
}
