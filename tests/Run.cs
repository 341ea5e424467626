using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, GameConstants, Time): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the game through the example host, its output kept.
public abstract class Run
{
    protected readonly StringWriter output = new StringWriter();

    protected Run()
    {
        Engine.Reset();
        // Each public static field of GameConstants gets a new instance of its type, so numbers
        // become 0 and flags false.
        foreach (var field in typeof(GameConstants).GetFields())
        {
            field.SetValue(null, Activator.CreateInstance(field.FieldType));
        }
        Console.SetOut(output);
    }

    protected static T Open<T>(params string[] args)
    {
        Program.Start(args);
        return (T)(object)Program.script;
    }
}
