// Stand-in for the game's servers: their log, one short line per event on standard output.
using System;

public static class Log
{
    static object m_Lock = new object();

    public static void Line(string text)
    {
        lock (m_Lock)
        {
            Console.Out.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + text);
            Console.Out.Flush();
        }
    }
}
