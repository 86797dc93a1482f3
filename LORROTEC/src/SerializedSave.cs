using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using UnityEngine;

/// <summary>
/// Saves objects by name as files in Application.persistentDataPath and loads them back. An
/// object is saved field by field, public and private, through its base classes, skipping
/// [NonSerialized] fields, delegates and Unity objects (those load as null); lists, arrays and
/// dictionaries are saved item by item, and a value whose type differs from its field's type
/// keeps its type. Loading builds the objects without running their constructors.
/// Callers test FileExist first: loading a save that is not there, or cannot be read, leaves the
/// target as it was and logs an error (or throws, when asked to).
/// </summary>
public static class SerializedSave
{
    private const string TYPE_KEY = "$type";
    private const string VALUE_KEY = "$value";
    private const BindingFlags FIELD_FLAGS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    private static readonly JsonSerializerOptions m_options = new JsonSerializerOptions
    {
        NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        Converters = { new JsonStringEnumConverter() },
    };

    /// <summary>True when a save of this name exists.</summary>
    public static bool FileExist(string a_strName)
    {
        return File.Exists(PathOf(a_strName));
    }

    /// <summary>Saves the object under this name, replacing any earlier save.</summary>
    public static void Save<T>(string a_strName, T a_obj)
    {
        string l_strPath = PathOf(a_strName);
        Directory.CreateDirectory(Path.GetDirectoryName(l_strPath));
        JsonNode l_node = ToNode(a_obj, typeof(T), new HashSet<object>(ReferenceEqualityComparer.Instance));
        string l_strTemp = l_strPath + ".tmp";
        File.WriteAllText(l_strTemp, l_node == null ? "null" : l_node.ToJsonString(m_options));
        File.Move(l_strTemp, l_strPath, true);
    }

    /// <summary>
    /// Loads the save of this name into a_obj. When it is missing or unreadable a_obj is left as it
    /// was and an error is logged, or the error is thrown when a_bThrowOnError is set.
    /// </summary>
    public static void Load<T>(string a_strName, ref T a_obj, bool a_bThrowOnError = false)
    {
        try
        {
            string l_strText = File.ReadAllText(PathOf(a_strName));
            a_obj = (T)FromNode(JsonNode.Parse(l_strText), typeof(T));
        }
        catch (Exception e) when (!a_bThrowOnError)
        {
            DebugUtils.Error("SerializedSave: could not load \"" + a_strName + "\": " + e.Message);
        }
    }

    /// <summary>Deletes the save of this name, if there is one.</summary>
    public static void DeleteFile(string a_strName)
    {
        File.Delete(PathOf(a_strName));
    }

    private static string PathOf(string a_strName)
    {
        return Path.Combine(Application.persistentDataPath, a_strName + ".sav");
    }

    private static bool IsScalar(Type a_type)
    {
        Type l_type = Nullable.GetUnderlyingType(a_type) ?? a_type;
        return l_type.IsPrimitive || l_type.IsEnum || l_type == typeof(string) || l_type == typeof(decimal) || l_type == typeof(DateTime)
            || l_type == typeof(DateTimeOffset) || l_type == typeof(TimeSpan) || l_type == typeof(Guid);
    }

    private static bool IsSkipped(Type a_type)
    {
        return typeof(Delegate).IsAssignableFrom(a_type) || typeof(UnityEngine.Object).IsAssignableFrom(a_type);
    }

    private static bool IsGeneric(Type a_type, Type a_definition)
    {
        return a_type.IsGenericType && a_type.GetGenericTypeDefinition() == a_definition;
    }

    private static IEnumerable<KeyValuePair<string, FieldInfo>> SavedFields(Type a_type)
    {
        HashSet<string> l_names = new HashSet<string>();
        for (Type l_type = a_type; l_type != null && l_type != typeof(object) && l_type != typeof(ValueType); l_type = l_type.BaseType)
        {
            foreach (FieldInfo l_field in l_type.GetFields(FIELD_FLAGS))
            {
                if (l_field.IsNotSerialized || IsSkipped(l_field.FieldType))
                {
                    continue;
                }
                // A private field hidden by one of the same name lower down keeps its class's name.
                string l_strKey = l_names.Add(l_field.Name) ? l_field.Name : l_type.Name + "." + l_field.Name;
                yield return new KeyValuePair<string, FieldInfo>(l_strKey, l_field);
            }
        }
    }

    private static JsonNode ToNode(object a_obj, Type a_declared, HashSet<object> a_path)
    {
        if (a_obj == null || IsSkipped(a_obj.GetType()))
        {
            return null;
        }
        Type l_type = a_obj.GetType();
        if (l_type != a_declared && l_type != Nullable.GetUnderlyingType(a_declared))
        {
            return new JsonObject { [TYPE_KEY] = l_type.AssemblyQualifiedName, [VALUE_KEY] = ToNode(a_obj, l_type, a_path) };
        }
        if (IsScalar(l_type))
        {
            return JsonSerializer.SerializeToNode(a_obj, l_type, m_options);
        }
        if (!l_type.IsValueType && !a_path.Add(a_obj))
        {
            throw new InvalidOperationException("SerializedSave: " + l_type.Name + " refers back to itself.");
        }
        JsonNode l_node;
        if (l_type.IsArray || IsGeneric(l_type, typeof(List<>)))
        {
            if (l_type.IsArray && l_type.GetArrayRank() != 1)
            {
                throw new NotSupportedException("SerializedSave: multi-dimensional arrays are not saved (" + l_type.Name + ").");
            }
            Type l_itemType = l_type.IsArray ? l_type.GetElementType() : l_type.GetGenericArguments()[0];
            JsonArray l_array = new JsonArray();
            foreach (object l_item in (IEnumerable)a_obj)
            {
                l_array.Add(ToNode(l_item, l_itemType, a_path));
            }
            l_node = l_array;
        }
        else if (IsGeneric(l_type, typeof(Dictionary<,>)))
        {
            Type[] l_types = l_type.GetGenericArguments();
            JsonArray l_pairs = new JsonArray();
            foreach (DictionaryEntry l_entry in (IDictionary)a_obj)
            {
                l_pairs.Add(new JsonArray(ToNode(l_entry.Key, l_types[0], a_path), ToNode(l_entry.Value, l_types[1], a_path)));
            }
            l_node = l_pairs;
        }
        else if (typeof(IEnumerable).IsAssignableFrom(l_type))
        {
            throw new NotSupportedException("SerializedSave: only lists, arrays and dictionaries are saved as collections (" + l_type.Name + ").");
        }
        else
        {
            JsonObject l_fields = new JsonObject();
            foreach (KeyValuePair<string, FieldInfo> l_field in SavedFields(l_type))
            {
                l_fields[l_field.Key] = ToNode(l_field.Value.GetValue(a_obj), l_field.Value.FieldType, a_path);
            }
            l_node = l_fields;
        }
        a_path.Remove(a_obj);
        return l_node;
    }

    private static object FromNode(JsonNode a_node, Type a_type)
    {
        if (a_node == null || IsSkipped(a_type))
        {
            return a_type.IsValueType && Nullable.GetUnderlyingType(a_type) == null ? Activator.CreateInstance(a_type) : null;
        }
        JsonObject l_object = a_node as JsonObject;
        if (l_object != null && l_object.ContainsKey(TYPE_KEY))
        {
            string l_strTypeName = (string)l_object[TYPE_KEY];
            Type l_type = Type.GetType(l_strTypeName);
            if (l_type == null)
            {
                throw new InvalidOperationException("SerializedSave: unknown type " + l_strTypeName + ".");
            }
            return FromNode(l_object[VALUE_KEY], l_type);
        }
        if (IsScalar(a_type))
        {
            return a_node.Deserialize(a_type, m_options);
        }
        if (a_type.IsArray)
        {
            JsonArray l_items = a_node.AsArray();
            Type l_itemType = a_type.GetElementType();
            Array l_array = Array.CreateInstance(l_itemType, l_items.Count);
            for (int l_iIndex = 0; l_iIndex < l_items.Count; l_iIndex++)
            {
                l_array.SetValue(FromNode(l_items[l_iIndex], l_itemType), l_iIndex);
            }
            return l_array;
        }
        if (IsGeneric(a_type, typeof(List<>)))
        {
            IList l_list = (IList)Activator.CreateInstance(a_type);
            foreach (JsonNode l_item in a_node.AsArray())
            {
                l_list.Add(FromNode(l_item, a_type.GetGenericArguments()[0]));
            }
            return l_list;
        }
        if (IsGeneric(a_type, typeof(Dictionary<,>)))
        {
            Type[] l_types = a_type.GetGenericArguments();
            IDictionary l_dictionary = (IDictionary)Activator.CreateInstance(a_type);
            foreach (JsonNode l_pair in a_node.AsArray())
            {
                l_dictionary[FromNode(l_pair[0], l_types[0])] = FromNode(l_pair[1], l_types[1]);
            }
            return l_dictionary;
        }
        object l_obj = RuntimeHelpers.GetUninitializedObject(a_type);
        JsonObject l_fields = a_node.AsObject();
        foreach (KeyValuePair<string, FieldInfo> l_field in SavedFields(a_type))
        {
            JsonNode l_value;
            if (l_fields.TryGetPropertyValue(l_field.Key, out l_value))
            {
                l_field.Value.SetValue(l_obj, FromNode(l_value, l_field.Value.FieldType));
            }
        }
        return l_obj;
    }
}
