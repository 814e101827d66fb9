// Stand-in for the maintenance console's global logger (namespace Platform.Logger), written from
// the plug-in's calls: each entry goes to the trace listeners as one line.
using System.Diagnostics;
using Dradevio.Platform.Frameworks.Creators;

namespace Platform.Logger
{
    public enum LogCategory
    {
        TRACE
    }

    public static class Logger
    {
        public static void Log(LogLevel level, LogCategory category, string source, string message)
        {
            Trace.WriteLine(level + "\t" + category + "\t" + message);
        }
    }
}
