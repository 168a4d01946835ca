// Test helper: every test plays a fresh game process - a fresh engine, a fresh data folder and the game's static
// state as at start-up - from the boot scenes of the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    private static Dictionary<FieldInfo, object> initialStatics;

    // A fresh data folder unless one is given (the game started again on the same folder).
    public static string Fresh(string data = null)
    {
        ResetStatics();
        data = data ?? Path.Combine(Path.GetTempPath(), "HiddenObjectGameTests", Guid.NewGuid().ToString("N"));
        Host.Echo = false;
        Host.Reset(data);
        BootScenes.Register();
        return data;
    }

    // The game's static fields as they were when the process started: a copy of each first value.
    private static void ResetStatics()
    {
        if (initialStatics == null)
        {
            initialStatics = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(OpenWorldGameManager).Assembly.GetTypes())
            {
                if (type.ContainsGenericParameters)
                    continue;
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        initialStatics[f] = Copy(f.GetValue(null));
            }
            return;
        }
        foreach (KeyValuePair<FieldInfo, object> field in initialStatics)
            field.Key.SetValue(null, Copy(field.Value));
    }

    private static object Copy(object value)
    {
        if (value == null || value is string || value.GetType().IsValueType)
            return value;
        if (value is Array)
            return ((Array)value).Clone();
        if (value is IList || value is IDictionary)
            return Activator.CreateInstance(value.GetType(), value);
        return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
    }

    // A fresh game booted to the main menu; returns its greeting.
    public static string Boot()
    {
        Fresh();
        return BootScenes.BootToMainMenu();
    }
}
