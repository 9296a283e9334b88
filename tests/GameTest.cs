using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: tests run one at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds, with the example's own layout, only the parts of the level its job needs.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    protected static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

    protected static void Frame() => Engine.Frame(1 / 60f);

    protected static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
    }

    protected static void Press(string button)
    {
        Input.buttons.Add(button);
        Frame();
    }

    /// <summary>The player's collider (or by's) entering the other's trigger.</summary>
    protected static void Touch(GameObject other, GameObject by = null) => Engine.Contact(by ?? Named("player"), other, "OnTriggerEnter");
    protected static void Leave(GameObject other) => Engine.Contact(Named("player"), other, "OnTriggerExit");

    protected static GameObject Named(string name) => Engine.objects.Find(o => o.name == name);

    /// <summary>Steps frames until a copy newer than the given one appears.</summary>
    protected static GameObject NextCopy(string name, GameObject after = null)
    {
        for (int i = 0; i < 120; i++)
        {
            Frame();
            GameObject copy = Engine.objects.FindLast(o => o.name == name);
            if (copy != null && copy != after) return copy;
        }
        throw new Xunit.Sdk.XunitException("no new " + name);
    }

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) < within, $"expected {expected}, got {actual}");
}
