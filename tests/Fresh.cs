using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh game: the scripts keep their state in statics, so every static of
/// the game's assembly goes back to the value it had before the first test, and saves go to a new
/// folder.
/// </summary>
public abstract class Fresh : IDisposable
{
    static Dictionary<FieldInfo, object> initial;
    protected readonly string saveDir;

    protected Fresh()
    {
        Engine.Reset();
        Debug.echo = false;
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(playerData).Assembly.GetTypes())
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (type.ContainsGenericParameters || Array.Exists(fields, f => f.IsInitOnly))
                    continue;
                foreach (FieldInfo field in fields)
                {
                    if (!field.IsLiteral)
                        initial[field] = Copy(field.GetValue(null));
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> pair in initial)
            pair.Key.SetValue(null, Copy(pair.Value));
        saveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = saveDir;
    }

    static object Copy(object value)
    {
        if (value is Array array)
            return array.Clone();
        if (value is IList list && value.GetType().IsGenericType)
            return Activator.CreateInstance(value.GetType(), list);
        return value;
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(saveDir))
            Directory.Delete(saveDir, true);
    }
}
