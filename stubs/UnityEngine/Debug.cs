// Stand-in for Unity's Debug: the engine's log is one line on standard output per message.
using System;

namespace UnityEngine;

public static class Debug
{
    public static void Log(object message) => Console.Out.WriteLine(message ?? "Null");
    public static void LogError(object message) => Console.Out.WriteLine("Error: " + (message ?? "Null"));
    public static void LogException(Exception exception) => Console.Out.WriteLine("Exception: " + exception);
}
