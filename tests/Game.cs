/*
 * Stands in for the engine in tests: each frame sets a 0.1 s deltaTime, sends Update and steps the
 * coroutines. Output captures what is printed during an action and restores the console even if
 * the action throws. The tests run one at a time because they share statics and the console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the engine's part for the tests: frames, and what the game printed meanwhile.
static class Game
{
    public static void Frames(CYReceiver receiver, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Time.deltaTime = 0.1f;
            receiver.SendMessage("Update");
            receiver.StepCoroutines();
        }
    }

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
