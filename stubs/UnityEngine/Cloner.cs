// Stand-in for Unity's Instantiate: copies a hierarchy with its components' serialized fields, pointing references into it at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool wake = true)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            }
            if (parent != null)
                copy.transform.SetParent(parent, false);
            if (wake)
                Engine.Wake(copy);
            return original is Component ? (Object)map[original] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            foreach (Component c in source.components)
            {
                if (c is Transform t)
                {
                    if (t is RectTransform r)
                    {
                        RectTransform rc = copy.AddComponent<RectTransform>();
                        // Of a RectTransform only sizeDelta is carried over, where Unity's copy
                        // also keeps anchors and pivot.
                        rc.sizeDelta = r.sizeDelta;
                    }
                    copy.transform.localPosition = t.localPosition;
                    copy.transform.localRotation = t.localRotation;
                    copy.transform.localScale = t.localScale;
                    map[t] = copy.transform;
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            if (!source.activeSelf)
                copy.SetActive(false);
            return copy;
        }

        static bool IsEngineType(Type type)
        {
            return type.Namespace != null && (type.Namespace.StartsWith("UnityEngine") || type.Namespace.StartsWith("DG."));
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour fb)
                ((Behaviour)to).enabled = fb.enabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = IsEngineType(t);
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly || field.GetCustomAttribute<NonSerializedAttribute>() != null)
                        continue;
                    if (!engineType && !field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
                        continue;
                    object value = field.GetValue(from);
                    if (!engineType && !Serializable(field.FieldType))
                        continue;
                    field.SetValue(to, Map(value, map));
                }
            }
        }

        static bool Serializable(Type type)
        {
            if (typeof(Delegate).IsAssignableFrom(type))
                return false;
            if (type.IsGenericType && type.GetGenericTypeDefinition() != typeof(List<>))
                return false;
            return true;
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            // A null field whose type is a [Serializable] class stays null in the copy, where
            // Unity's serializer gives the copy a new instance.
            if (value == null || value is string || value.GetType().IsValueType)
                return value;
            object mapped;
            if (map.TryGetValue(value, out mapped))
                return mapped;
            if (value is Object || value is Delegate)
                return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(Map(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Map(item, map));
                return copy;
            }
            if (value.GetType().GetCustomAttribute<SerializableAttribute>() != null)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(value.GetType());
                // Every instance field is copied, private ones without SerializeField too, and no
                // constructor or field initializer runs, where Unity copies only serialized
                // fields.
                foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    field.SetValue(copy, Map(field.GetValue(value), map));
                return copy;
            }
            // An object of a class without [Serializable] ends up shared by the original and the
            // copy, where Unity does not copy such a field of a script.
            return value;
        }
    }
}
