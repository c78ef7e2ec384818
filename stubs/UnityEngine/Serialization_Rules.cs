// Stand-in of the Unity engine: which fields the engine serializes, used by Instantiate, by new
// components and by JsonUtility (through Newtonsoft.Json).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    internal sealed class Serialization_Rules : DefaultContractResolver
    {
        static readonly ConcurrentDictionary<Type, FieldInfo[]> fieldsByType = new ConcurrentDictionary<Type, FieldInfo[]>();

        /// <summary>
        /// Public or [SerializeField] instance fields of a type the engine can serialize.
        /// </summary>
        internal static FieldInfo[] Serialized_Fields(Type type)
        {
            return fieldsByType.GetOrAdd(type, t =>
            {
                var fields = new List<FieldInfo>();
                for (Type current = t; current != null && current != typeof(object); current = current.BaseType)
                {
                    fields.AddRange(current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Is_Serializable_Type(f.FieldType)));
                }
                return fields.ToArray();
            });
        }

        static bool Is_Serializable_Type(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                // Arrays of arrays are refused, as in Unity, but the List branch below accepts
                // List<List<T>> and List<T[]>, which Unity does not serialize.
                return type.GetArrayRank() == 1 && !type.GetElementType().IsArray && Is_Serializable_Type(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                return type.GetGenericTypeDefinition() == typeof(List<>) && Is_Serializable_Type(type.GetGenericArguments()[0]);
            }
            return !type.IsAbstract && type.Namespace != "System" && type.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>
        /// Creates each null serialized class, list or array field, as the engine does for a new
        /// component or asset.
        /// </summary>
        internal static void Create_Null_Serialized_Fields(object target, int depth = 0)
        {
            // Stops after eight levels of nesting here, while Unity's serializer goes ten levels
            // deep.
            if (depth > 7)
            {
                return;
            }
            foreach (FieldInfo field in Serialized_Fields(target.GetType()))
            {
                Type type = field.FieldType;
                if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
                {
                    continue;
                }
                object value = field.GetValue(target);
                if (value == null)
                {
                    value = type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type, true);
                    field.SetValue(target, value);
                }
                if (!(value is IList))
                {
                    Create_Null_Serialized_Fields(value, depth + 1);
                }
            }
        }

        /// <summary>
        /// Copies the serialized data of source into target; objects of the copied tree (map) are
        /// pointed at their copies, other engine objects are kept as they are.
        /// </summary>
        internal static void Copy_Serialized_Fields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in Serialized_Fields(source.GetType()))
            {
                field.SetValue(target, Copy_Value(field.GetValue(source), map));
            }
        }

        static object Copy_Value(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object engineObject:
                    return map.TryGetValue(engineObject, out Object copied) ? copied : engineObject;
                case string _:
                case Enum _:
                    return value;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(Copy_Value(array.GetValue(i), map), i);
                    }
                    return arrayCopy;
                case IList list:
                    var listCopy = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(Copy_Value(item, map));
                    }
                    return listCopy;
            }
            if (value.GetType().IsPrimitive)
            {
                return value;
            }
            object copy = Activator.CreateInstance(value.GetType(), true);
            Copy_Serialized_Fields(value, copy, map);
            return copy;
        }

        protected override List<MemberInfo> GetSerializableMembers(Type objectType)
        {
            return Serialized_Fields(objectType).Where(f => !Refers_To_Engine_Object(f.FieldType)).Cast<MemberInfo>().ToList();
        }

        static bool Refers_To_Engine_Object(Type type)
        {
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : type;
            return typeof(Object).IsAssignableFrom(element);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            property.Readable = true;
            property.Writable = true;
            return property;
        }
    }
}
