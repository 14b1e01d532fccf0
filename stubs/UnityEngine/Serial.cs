// Stand-in engine internals (not Unity's API): Unity's serialization rules (which fields and types), JSON by those rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine;

internal static class Serial
{
    static readonly Dictionary<Type, FieldInfo[]> cache = new();

    /// <summary>Public and [SerializeField] instance fields of storable types, base classes first.</summary>
    internal static FieldInfo[] Fields(Type type)
    {
        if (cache.TryGetValue(type, out var fields)) return fields;
        var list = new List<FieldInfo>();
        for (var t = type; t != null; t = t.BaseType)
        {
            var own = new List<FieldInfo>();
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && Storable(f.FieldType)) own.Add(f);
            list.InsertRange(0, own);
        }
        return cache[type] = list.ToArray();
    }

    internal static bool Storable(Type t)
    {
        // Arrays and lists of collections pass as storable here, though Unity's serializer does
        // not store nested collections.
        if (t.IsArray) return t.GetArrayRank() == 1 && Storable(t.GetElementType());
        if (IsList(t)) return Storable(t.GetGenericArguments()[0]);
        return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t) || Plain(t);
    }

    internal static bool Plain(Type t)
    {
        return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !t.IsAbstract && t.Assembly != typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(t);
    }

    internal static bool IsEngine(Type t) => t.Assembly == typeof(Object).Assembly || t.Assembly.GetName().Name == "DOTween";
    internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
    internal static Type Element(Type t) => t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
    internal static object New(Type t) => Activator.CreateInstance(t, true);
    internal static IList NewList(Type t) => (IList)New(typeof(List<>).MakeGenericType(Element(t)));

    internal static object Collection(Type t, IList items)
    {
        if (!t.IsArray) return items;
        var a = Array.CreateInstance(Element(t), items.Count);
        items.CopyTo(a, 0);
        return a;
    }

    /// <summary>What Unity's serializer puts in a field that holds nothing: "", an empty collection, a new plain object.</summary>
    internal static object Default(Type t)
    {
        if (t == typeof(string)) return "";
        if (t.IsArray || IsList(t)) return Collection(t, NewList(t));
        return !t.IsValueType && (Plain(t) || typeof(UnityEventBase).IsAssignableFrom(t)) ? New(t) : null;
    }

    internal static void Write(Utf8JsonWriter w, object v, Type t)
    {
        if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
        else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
        else if (t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
        else if (v is float f) w.WriteNumberValue(f);
        else if (v is double d) w.WriteNumberValue(d);
        else if (t.IsPrimitive) w.WriteNumberValue(Convert.ToDecimal(v));
        else if (typeof(Object).IsAssignableFrom(t))
        {
            w.WriteStartObject();
            w.WriteNumber("instanceID", v is Object o && o ? o.GetInstanceID() : 0);
            w.WriteEndObject();
        }
        else if (t.IsArray || IsList(t))
        {
            w.WriteStartArray();
            if (v != null) foreach (var e in (IList)v) Write(w, e, Element(t));
            w.WriteEndArray();
        }
        else
        {
            w.WriteStartObject();
            v = v ?? New(t);
            foreach (var fi in Fields(t))
            {
                w.WritePropertyName(fi.Name);
                Write(w, fi.GetValue(v), fi.FieldType);
            }
            w.WriteEndObject();
        }
    }

    /// <summary>A value of type t from JSON; with a view, references and events are resolved in it and mistakes throw.</summary>
    internal static object Read(JsonElement e, Type t, ViewLoader view, string name)
    {
        if (view != null && view.Handles(e, t)) return view.Special(e, t, name);
        if (e.ValueKind == JsonValueKind.Null) return t.IsValueType ? New(t) : null;
        if (t == typeof(string)) return e.GetString();
        if (t == typeof(bool)) return e.GetBoolean();
        if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt64());
        if (t.IsPrimitive) return Convert.ChangeType(e.GetDouble(), t, CultureInfo.InvariantCulture);
        if (typeof(Object).IsAssignableFrom(t)) return null;
        if (t.IsArray || IsList(t))
        {
            var list = NewList(t);
            int i = 0;
            foreach (var item in e.EnumerateArray()) list.Add(Read(item, Element(t), view, name + i++));
            return Collection(t, list);
        }
        var o = New(t);
        Fill(o, e, view);
        return o;
    }

    internal static void Fill(object o, JsonElement e, ViewLoader view)
    {
        var t = o.GetType();
        foreach (var p in e.EnumerateObject())
        {
            var f = Array.Find(Fields(t), x => x.Name == p.Name);
            var prop = f == null && view != null && IsEngine(t) ? t.GetProperty(p.Name) : null;
            if (f != null) f.SetValue(o, Read(p.Value, f.FieldType, view, p.Name));
            else if (prop != null && prop.CanWrite) prop.SetValue(o, Read(p.Value, prop.PropertyType, view, p.Name));
            else if (view != null) throw new InvalidOperationException("unknown field " + t.Name + "." + p.Name);
        }
    }
}
