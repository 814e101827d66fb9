using Dradevio.Platform.Frameworks.Creators;

namespace Dradevio.Consoles.Domains.Extenders.EquipmentInfoToolDomainExtender.Utility
{
    /// <summary>
    /// Writes to the standard log that the host handed to the plug-in.
    /// </summary>
    static class Logger
    {
        internal static void Log(LogLevel level, string message)
        {
            Platform.Logger.Log(level, message);
        }
    }
}
