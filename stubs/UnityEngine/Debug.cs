// Stand-in for the Unity engine: Debug, the log; each message is one line on standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(Text(message));
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + Text(message));
        }

        // Unity prints a null message as "Null".
        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
