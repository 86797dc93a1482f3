// Stand-in for UnityEngine.JsonUtility (Unity engine, not available here), handed on to
// System.Text.Json with Unity's rules: only fields are read and written (public ones and private
// ones marked [SerializeField]; not static, readonly or [NonSerialized]), of types Unity can
// serialise (primitives, enums, strings, Unity's value types, [Serializable] classes and structs,
// and arrays and List<T> of those). Properties are ignored. Empty JSON gives null; malformed JSON
// throws ArgumentException, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

#pragma warning disable SYSLIB0050 // [Serializable] / [NonSerialized] are what Unity's serialiser reads

namespace UnityEngine
{
    /// <summary>Converts objects to and from JSON by their serialisable fields.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions s_compact = CreateOptions(false);
        private static readonly JsonSerializerOptions s_pretty = CreateOptions(true);

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return type.IsValueType ? Activator.CreateInstance(type) : null;
            try
            {
                return JsonSerializer.Deserialize(json, type, s_compact);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }

        public static string ToJson(object obj) { return ToJson(obj, false); }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            // A null [Serializable] class or List<T> field is written as null here, whereas
            // Unity's serialiser has no null for such fields and writes a default-valued object or
            // an empty list instead.
            return JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? s_pretty : s_compact);
        }

        private static JsonSerializerOptions CreateOptions(bool a_indented)
        {
            DefaultJsonTypeInfoResolver l_resolver = new DefaultJsonTypeInfoResolver();
            l_resolver.Modifiers.Add(UseUnityFields);
            return new JsonSerializerOptions
            {
                IncludeFields = true,
                WriteIndented = a_indented,
                TypeInfoResolver = l_resolver,
                AllowTrailingCommas = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
                NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
                Converters = { new NullStringAsEmpty() },
            };
        }

        /// <summary>Writes a null string as "", as Unity does.</summary>
        private sealed class NullStringAsEmpty : JsonConverter<string>
        {
            public override bool HandleNull { get { return true; } }

            public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                return reader.TokenType == JsonTokenType.Null ? null : reader.GetString();
            }

            public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) { writer.WriteStringValue(value ?? ""); }
        }

        private static void UseUnityFields(JsonTypeInfo a_info)
        {
            if (a_info.Kind != JsonTypeInfoKind.Object) return;
            a_info.Properties.Clear();
            HashSet<string> l_names = new HashSet<string>();
            for (Type l_type = a_info.Type; l_type != null && l_type != typeof(object) && l_type != typeof(Object) && l_type != typeof(ValueType); l_type = l_type.BaseType)
            {
                foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerializedField(l_field) || !l_names.Add(l_field.Name)) continue;
                    FieldInfo l_f = l_field;
                    JsonPropertyInfo l_prop = a_info.CreateJsonPropertyInfo(l_f.FieldType, l_f.Name);
                    l_prop.Get = o => l_f.GetValue(o);
                    l_prop.Set = (o, v) => l_f.SetValue(o, v);
                    a_info.Properties.Add(l_prop);
                }
            }
            if (a_info.CreateObject == null && !a_info.Type.IsAbstract && !a_info.Type.IsInterface)
            {
                Type l_type = a_info.Type;
                a_info.CreateObject = l_type.IsValueType || l_type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? () => Activator.CreateInstance(l_type, true)
                    : () => RuntimeHelpers.GetUninitializedObject(l_type);
            }
        }

        private static bool IsSerializedField(FieldInfo a_field)
        {
            if (a_field.IsStatic || a_field.IsInitOnly || a_field.IsLiteral || a_field.IsNotSerialized) return false;
            if (!a_field.IsPublic && !a_field.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(a_field.FieldType, true);
        }

        private static bool IsSerializableType(Type a_type, bool a_allowCollection)
        {
            if (a_type.IsPrimitive || a_type.IsEnum || a_type == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(a_type) || a_type.IsPointer || typeof(Delegate).IsAssignableFrom(a_type)) return false;
            if (a_type.IsArray)
                return a_allowCollection && a_type.GetArrayRank() == 1 && IsSerializableType(a_type.GetElementType(), false);
            if (a_type.IsGenericType && a_type.GetGenericTypeDefinition() == typeof(List<>))
                return a_allowCollection && IsSerializableType(a_type.GetGenericArguments()[0], false);
            if (a_type.IsValueType && a_type.Namespace == "UnityEngine") return true;
            if (a_type.IsAbstract || a_type.IsInterface || a_type.Namespace == "System" || a_type.Namespace?.StartsWith("System.", StringComparison.Ordinal) == true) return false;
            return (a_type.Attributes & TypeAttributes.Serializable) != 0;
        }
    }
}
