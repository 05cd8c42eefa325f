// Stand-in for UnityEngine's Debug: lines go to the console (unless Driver.Quiet) and to Driver.Logs.
using System;

namespace UnityEngine
{
    public sealed class Debug
    {
        public static void Log(object message) => Write(Text(message));
        public static void LogError(object message) => Write("ERROR: " + Text(message));

        static string Text(object message) => message == null ? "Null" : message.ToString();

        internal static void Write(string line)
        {
            Driver.Logs.Add(line);
            if (!Driver.Quiet) Console.WriteLine(line);
        }
    }
}
