// The start: this plays the engine (Start, then Update and the coroutines each frame) and the
// device's SDK (each input line "MethodName argument" is sent as UnitySendMessage would send it).
using System;
using UnityEngine;

Application.platform = RuntimePlatform.Android;
CYReceiver receiver = new CYReceiver();
receiver.SendMessage("Start");

// Runs frames; returns whether a coroutine is still running.
bool Frames(int count)
{
    bool running = false;
    for (int i = 0; i < count && !Application.quitRequested; i++)
    {
        Time.deltaTime = 0.1f;
        receiver.SendMessage("Update");
        running = receiver.StepCoroutines();
    }
    return running;
}

string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0)
    {
        continue;
    }
    string[] message = line.Split(' ', 2);
    if (message.Length > 1)
    {
        receiver.SendMessage(message[0], message[1].Replace("\\n", "\n").Replace("\\t", "\t"));
    }
    else
    {
        receiver.SendMessage(message[0]);
    }
    Frames(10);
}
for (int i = 0; i < 50 && Frames(1); i++)
{
}
