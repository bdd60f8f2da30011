using System;

namespace Torritix.Services.PHome.Log
{
    /// <summary>
    /// Levels of the logged events
    /// </summary>
    public enum LogLevel
    {
        Info,
        Error,
    }

    /// <summary>
    /// Logger that writes each event as one line to standard error
    /// </summary>
    public class Logger
    {
        private static Logger instance = new Logger();

        public static Logger GetInstance()
        {
            return instance;
        }

        public void LogEvent(string source, LogLevel level, string message)
        {
            Console.Error.WriteLine("{0} {1}: {2}", level, source, message);
        }
    }
}
