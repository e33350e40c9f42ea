// Stand-in for the Unity engine (UnityEngine): assets, Resources and JsonUtility. Sprites, textures
// and audio clips are blank placeholders known by name; the JSON work is Newtonsoft.Json's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        private static Texture2D _whiteTexture;

        /// <summary>
        /// Unity's whiteTexture is a small, fully white texture. This stub returns a pixel-less
        /// object that carries only the name "UnityWhite".
        /// </summary>
        public static Texture2D whiteTexture
        {
            get
            {
                if (_whiteTexture == null)
                {
                    _whiteTexture = new Texture2D { name = "UnityWhite" };
                }
                return _whiteTexture;
            }
        }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The rect and pivot are ignored, and the sprite only takes over the texture's name.
            // Unity cuts the sprite from the rect and uses the pivot.
            return new Sprite { name = texture.name };
        }
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Object> _placeholders = new Dictionary<string, Object>();

        /// <summary>
        /// A ScriptableObject read from Resources/name.json beside the program, loaded once; null
        /// when there is no such file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (!_loaded.TryGetValue(path, out asset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                // Only ScriptableObject types are read, from a JSON file beside the program, and
                // any other T gives null. Unity would also load prefabs, textures or audio from
                // Resources. A miss is cached as null, so a file added later is not picked up.
                if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)) && File.Exists(file))
                {
                    asset = ScriptableObject.CreateInstance(typeof(T));
                    JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
                    asset.name = path;
                }
                _loaded[path] = asset;
            }
            return asset as T;
        }

        /// <summary>
        /// The asset a JSON file names: a registered prefab, or a blank placeholder, one per name.
        /// </summary>
        internal static Object Named(Type type, string name)
        {
            if (type == typeof(GameObject))
            {
                GameObject prefab;
                EngineHost._prefabs.TryGetValue(name, out prefab);
                return prefab;
            }
            string key = type.FullName + "/" + name;
            Object placeholder;
            if (!_placeholders.TryGetValue(key, out placeholder))
            {
                placeholder = (Object)Activator.CreateInstance(type, true);
                placeholder.name = name;
                _placeholders[key] = placeholder;
            }
            return placeholder;
        }
    }

    /// <summary>
    /// Public and [SerializeField] fields, readonly ones skipped; objects are made without running
    /// their constructors. An engine object is written as its name.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            Converters = { new AssetConverter() }
        };

        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, _settings);
        }

        /// <summary>
        /// Unity's FromJson refuses MonoBehaviour and ScriptableObject types. This stub builds any
        /// type, without running its constructor.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, _settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, _settings);
        }

        private class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return new List<MemberInfo>(Serializer.SerializedFields(objectType));
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }

            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                contract.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(objectType);
                contract.DefaultCreatorNonPublic = false;
                return contract;
            }
        }

        private class AssetConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return typeof(Object).IsAssignableFrom(objectType);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(((Object)value).name);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                return reader.TokenType == JsonToken.String ? Resources.Named(objectType, (string)reader.Value) : null;
            }
        }
    }
}
