// Stand-in for Unity's JsonUtility: Unity's field rules applied through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
        };

        public static T FromJson<T>(string json)
        {
            object o = FromJson(json, typeof(T));
            return o == null ? default(T) : (T)o;
        }

        // Keys missing from the JSON keep the field's default; a number read into a string field gives its text.
        public static object FromJson(string json, Type type)
        {
            return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject(json, type, settings);
        }

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        /// <summary>
        /// An array, list or primitive passed directly is written here as plain JSON through
        /// Newtonsoft.Json; Unity's JsonUtility supports only a plain class or struct at the top
        /// level.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint)
        {
            return obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }

        // Unity's rules: instance fields that are public or [SerializeField], not static, readonly or
        // [NonSerialized], of a serializable type (no dictionaries or other System types but List<T>);
        // base class fields first; no properties.
        class FieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<Type> chain = new List<Type>();
                for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    chain.Insert(0, t);
                }
                List<MemberInfo> members = new List<MemberInfo>();
                foreach (Type t in chain)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        bool wanted = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
                        if (wanted && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType) && !members.Any(m => m.Name == f.Name))
                        {
                            members.Add(f);
                        }
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                return p;
            }

            static bool Serializable(Type t)
            {
                if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                {
                    Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                    return !e.IsArray && !(e.IsGenericType && e.GetGenericTypeDefinition() == typeof(List<>)) && Serializable(e);
                }
                if (t.IsPrimitive || t.IsEnum || t == typeof(string))
                {
                    return true;
                }
                if (typeof(Object).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || (t.Namespace ?? "").StartsWith("System"))
                {
                    return false;
                }
                return t.IsDefined(typeof(SerializableAttribute), false) || (t.IsValueType && t.Namespace == "UnityEngine");
            }
        }
    }
}

namespace UnityEngine.Serialization
{
    // Unity's attribute for a renamed serialized field; here it only makes the namespace exist for `using`.
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
            this.oldName = oldName;
        }

        public string oldName { get; private set; }
    }
}
