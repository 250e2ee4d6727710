using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's commands as a player types them, and reads what they leave.</summary>
static class Game
{
    public static string Play(string scene, params string[] commands)
    {
        return Printed(() => Program.Start(scene), commands);
    }

    public static string Run(params string[] commands)
    {
        return Printed(() => { }, commands);
    }

    static string Printed(Action start, string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            start();
            foreach (string command in commands) Program.Command(command);
        }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>A component of the active object at a path such as "UI Root/Setting/OnOff".</summary>
    public static T Get<T>(string path) where T : Component
    {
        string[] names = path.Split('/');
        Transform t = GameObject.Find(names[0]).transform;
        for (int i = 1; i < names.Length; i++) t = t.FindChild(names[i]);
        return t.GetComponent<T>();
    }
}
