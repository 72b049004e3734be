// Stand-in for the LotusAPI library (no registry serves it): only the JSON members that
// Solvator.Controls calls; the JSON work itself is done by Newtonsoft.Json.
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace LotusAPI
{
    /// <summary>
    /// A node of a JSON document. A child taken through the indexer stays joined to its parent, so
    /// writing into the child fills the parent.
    /// </summary>
    public class Json
    {
        internal JToken Token { get; private set; }
        readonly Json _parent;
        readonly int _index;

        public Json() : this(new JArray(), null, -1) { }

        Json(JToken token, Json parent, int index)
        {
            Token = token;
            _parent = parent;
            _index = index;
        }

        /// <summary>
        /// The element at index, created (with any elements before it) on first use.
        /// </summary>
        public Json this[int index]
        {
            get
            {
                if (!(Token is JArray))
                    Set(new JArray());
                var a = (JArray)Token;
                while (a.Count <= index)
                    a.Add(JValue.CreateNull());
                return new Json(a[index], this, index);
            }
        }

        internal void Set(JToken token)
        {
            if (_parent != null)
                ((JArray)_parent.Token)[_index] = token;
            Token = token;
        }

        public static Json ReadFromFile(string path)
        {
            return new Json(JToken.Parse(File.ReadAllText(path)), null, -1);
        }

        public void Save(string path)
        {
            File.WriteAllText(path, Token.ToString(Formatting.Indented));
        }
    }

    public static class JsonUtils
    {
        static JsonSerializer Serializer(BindingFlags flags)
        {
#pragma warning disable CS0618 // the member search flags are what callers choose here
            var resolver = new DefaultContractResolver { DefaultMembersSearchFlags = flags };
#pragma warning restore CS0618
            return JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = resolver });
        }

        public static T Read<T>(Json json, BindingFlags flags)
        {
            return json.Token.ToObject<T>(Serializer(flags));
        }

        public static void Write(Json json, object obj, BindingFlags flags)
        {
            json.Set(obj == null ? JValue.CreateNull() : JToken.FromObject(obj, Serializer(flags)));
        }

        public static T Clone<T>(T obj)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }
    }
}
