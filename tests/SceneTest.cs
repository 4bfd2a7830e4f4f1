using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test runs in a new copy of the example's scene, through the stand-in's frame loop; the
/// stand-in's scene is static, so tests run one at a time.
/// </summary>
public abstract class SceneTest
{
    protected Dictionary<string, GameObject> scene = DemoScene.Build();

    protected T Script<T>(string name)
    {
        return scene[name].GetComponent<T>();
    }

    protected bool Active(string name)
    {
        return scene[name].activeSelf;
    }

    /// <summary>
    /// A trigger contact: sends message to the object, passing the other object's Collider2D.
    /// </summary>
    protected void Touch(string name, string message, string other)
    {
        scene[name].SendMessage(message, scene[other].GetComponent<Collider2D>());
    }

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < System.Math.Round(seconds / Host.FrameTime); frame++)
        {
            Host.Step();
        }
    }

    protected static void Tap(KeyCode key)
    {
        Host.Press(key);
        Host.Step();
        Host.Release(key);
        Host.Step();
    }
}
